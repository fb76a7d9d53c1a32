using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    ///   Entails paid order items
    /// </summary>
    public class PaymentApprovedOrder
    {
        //so you wont mind if you cant ship it right away...
        // makes business sense also - i.e. even first priority books in a library can be issued out only
        // after proper payment is okay'ed...

        // because it may happen that more orders will be approved for payment than the actual amount of items in stock...
        // shipping calculations in terms of package weights etc can also be calculated if approved order remains in buffer...

        private long _paymentApprovedOrderId;
        /// <summary>
        /// Fields pairing an order with its payment; constructing through the overload links both
        /// ways.
        /// </summary>
        private Order _order;
        private Payment _payment;

        private IList<Item> _itemsInOrder;

        private Customer _customer;

        private ISet<OrderShipment> _orderShipment;

        private IList<ProductDescription> _notAvailableItemDescriptions;

        public PaymentApprovedOrder()
        {
            PaidOrderItems = new List<Item>();
            ShipmentsOfThisPaidOrder = new HashSet<OrderShipment>();
        }

        //make it payment approved order
        public PaymentApprovedOrder(Order order, Payment pay)
        {
            // order.OrderedByCustomer must be non-null; the customer link is made through
            // AddPaidOrder.
            PaidOrderItems = new List<Item>();
            CurrentOrder = order;
            OrderPayment = pay;
            pay.PaidOrder = this;
            
            // when we create a paid order for a customer then the customer surely exists...
            order.OrderedByCustomer.AddPaidOrder(this);

            foreach (Item item in order.OrderItems)
            {
                // Each item's PaidOrder is pointed here, which is needed later by AddShipmentItem.
                AddPaidItem(item);
            }

            // The same list instance as the order's is shared, not copied.
            NotAvailableItemDescriptions = order.NotAvailableItemDescriptions;
            ShipmentsOfThisPaidOrder = new HashSet<OrderShipment>();
        }

        #region Properties

        /// Return the id of the payment approved order
        public virtual long PaymentApprovedOrderId
        {
            get { return _paymentApprovedOrderId; }
            set { _paymentApprovedOrderId = value; }
        }


        /// <summary>
        ///   Returns the main order
        /// </summary>
        public virtual Order CurrentOrder
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        ///   Returns the payment factor
        /// </summary>
        public virtual Payment OrderPayment
        {
            get { return _payment; }
            set { _payment = value; }
        }

        /// <summary>
        ///   Return the items in the order
        /// </summary>
        public virtual IList<Item> PaidOrderItems
        {
            get { return _itemsInOrder; }
            set { _itemsInOrder = value; }
        }

        /// <summary>
        ///   Return the customer...
        /// </summary>
        public virtual Customer PaidByCustomer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        public virtual ISet<OrderShipment> ShipmentsOfThisPaidOrder
        {
            get { return _orderShipment; }
            set { _orderShipment = value; }
        }

        /// <summary>
        ///   Returns items which are not available...
        /// </summary>
        public virtual IList<ProductDescription> NotAvailableItemDescriptions
        {
            get { return _notAvailableItemDescriptions; }
            set { _notAvailableItemDescriptions = value; }
        }

        #endregion Properties

        /// Adds an item to paid order's item list.
        public virtual void AddPaidItem(Item item)
        {
            // Keeps the item's back reference in step with the list.
            item.PaidOrder = this;
            PaidOrderItems.Add(item);
        }
    }
}
