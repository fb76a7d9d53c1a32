using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    // is create by the campaign manager
    // to make shipping updates for the season
    public abstract class Shipping
    {
        private long _shippingId;
        private string _shipping_name;

        private System.Nullable<System.DateTime> _shipping_start_date;

        /// <summary>
        /// Order shipments sent through this shipping. Each concrete subclass constructor sets
        /// this.
        /// </summary>
        private ISet<OrderShipment> _orderShipments;

        private double _shipping_charges;

        /// <summary>
        /// Set for the primary shipping of a paid order; null for secondary carrier entries.
        /// </summary>
        private long? _prime_paid_order_id;

        /// makes shipping calculations based 
        /// upon the input amount and nature of shipping
        public abstract void CalculateShippingCharges(double total_amount);

        #region Properties

        /// Return the shipping id
        public virtual long ShippingId
        {
            get { return _shippingId; }
            set { _shippingId = value; }
        }

        // the name of the shipping carrier e.g DHL, FedEx etc
        public virtual string ShippingName
        {
            get { return _shipping_name; }
            set { _shipping_name = value; }
        }

        // if any special shipping is being offered on the shipping item...
        // this can also be a starting date of the campaign of the shipping carrier...
        public virtual System.Nullable<System.DateTime> ShippingStartDate
        {
            get { return _shipping_start_date; }
            set { _shipping_start_date = value; }
        }

        /// Return the shipments associated with this shipping...
        public virtual ISet<OrderShipment> ShipmentsInThisShipping
        {
            get { return _orderShipments; }
            set { _orderShipments = value; }
        }

        /// Return the charges of this shipping
        public virtual double ShippingCharges
        {
            get { return _shipping_charges; }
            set { _shipping_charges = value; }
        }

        /// returns the id of the paid order for which this is the main shipping...
        public virtual long? PrimaryPaidOrderId
        {
            get { return _prime_paid_order_id; }
            set { _prime_paid_order_id = value; }
        }

        #endregion Properties
    }
}
