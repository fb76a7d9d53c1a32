using System;
using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Express carrier: 10% of the amount plus a flat rate.
    /// </summary>
    public class FastShipping : Shipping
    {
        private int _STANDARD_RATE;

        private System.Nullable<System.DateTime> _delivery_date;
        private System.Nullable<System.DateTime> _start_delivery_latest_by;

        private string _tracking_number;

        public FastShipping()
        {
            ShipmentsInThisShipping = new HashSet<OrderShipment>();
        }

        public FastShipping(string docket, System.DateTime delivety_date)
        {
            ShipmentsInThisShipping = new HashSet<OrderShipment>();
            TrackingNumber = docket;
            DeliveryDate = delivety_date;
        }

        public FastShipping(System.DateTime start_latest_by)
        {
            ShipmentsInThisShipping = new HashSet<OrderShipment>();
            StartDeliveryLatestBy = start_latest_by;
        }

        #region Properties

        ///<summary>
        ///  provide fast delivery within p non-negotiable amount of standard delivery time.
        ///</summary> 
        public virtual int STANDARDRATE
        {
            get { return _STANDARD_RATE; }
            set { _STANDARD_RATE = value; }
        }

        /// <summary>
        ///  is meant to have the tracking number of a specialized shippment service like FedEx, DHL, UPS etc
        ///</summary>
        public virtual string TrackingNumber
        {
            get { return _tracking_number; }
            set { _tracking_number = value; }
        }

        /// <summary>
        ///  Return the delivery date
        ///</summary> 
        public virtual System.Nullable<System.DateTime> DeliveryDate
        {
            get { return _delivery_date; }
            set { _delivery_date = value; }
        }

        /// <summary>
        ///  Delivery date must start by this date
        ///</summary> 
        public virtual System.Nullable<System.DateTime> StartDeliveryLatestBy
        {
            get { return _start_delivery_latest_by; }
            set { _start_delivery_latest_by = value; }
        }

        #endregion Properties

        public override void CalculateShippingCharges(double total_amount)
        {
            // Example: a total of 200 with a rate of 5 gives 25. STANDARDRATE defaults to 0 unless
            // set.
            ShippingCharges = 0.10*total_amount + STANDARDRATE;
        }
    }
}
