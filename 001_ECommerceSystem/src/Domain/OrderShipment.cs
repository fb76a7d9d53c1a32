using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Links one paid order to one shipping carrier. It is keyed by both their ids.
    /// </summary>
    public class OrderShipment
    {
        private CompositeKey _orderShipmentId;
        private PaymentApprovedOrder _current_paid_order;
        private Shipping _current_shipping;

        /// <summary>
        ///   Encapsulates items which can be shipped as part of the same shipment...
        /// </summary>
        private IList<ShipmentItem> _shipment_items;

        public OrderShipment()
        {
            ShipmentItems = new List<ShipmentItem>();
        }

        //create an order shipment after order has been paid and a valid shipping service has been assigned...
        public OrderShipment(PaymentApprovedOrder paid_order, Shipping shipping)
        {
            // The key is taken from the current ids, so both entities should already be saved with
            // ids assigned.
            OrderShipmentId = new CompositeKey();
            OrderShipmentId.class1Key = paid_order.PaymentApprovedOrderId;
            OrderShipmentId.class2Key = shipping.ShippingId;
            ShipmentItems = new List<ShipmentItem>();

            // Adds itself to both parents' sets; those sets must be non-null.
            paid_order.ShipmentsOfThisPaidOrder.Add(this);
            shipping.ShipmentsInThisShipping.Add(this);

            // make it accessible
            CurrentPaidOrder = paid_order;
            CurrentShipping = shipping;
        }

        #region Properties

        /// Returns the composite key for this entity
        public virtual CompositeKey OrderShipmentId
        {
            get { return _orderShipmentId; }
            set { _orderShipmentId = value; }
        }


        /// Returns the current paid order...
        public virtual PaymentApprovedOrder CurrentPaidOrder
        {
            get { return _current_paid_order; }
            set { _current_paid_order = value; }
        }

        /// Returns the current shipping
        public virtual Shipping CurrentShipping
        {
            get { return _current_shipping; }
            set { _current_shipping = value; }
        }

        /// Return the shipment items
        public virtual IList<ShipmentItem> ShipmentItems
        {
            get { return _shipment_items; }
            set { _shipment_items = value; }
        }

        #endregion Properties

        public virtual void AddShipmentItem(ShipmentItem shipment_item)
        {
            ShipmentItems.Add(shipment_item);
        }
    }
}
