using System;
using System.Collections.Generic;
using System.Threading;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Order numbers are the date with slashes removed, followed by a process-wide counter.
    /// </summary>
    internal class OrderNumberHelper
    {
        private static int orderNo = 0;

        public static string GenerateOrderNumber()
        {
            // The counter restarts at 1 with each process, so numbers can repeat across runs.
            int no = Interlocked.Increment(ref orderNo);
            // The date format depends on the current culture, so separators other than "/" remain.
            return DateTime.Now.ToShortDateString().Replace("/", "") + no;
        }
    }

    /// Represents a shopping order...it becomes part of a paid order when payment information
    /// for this is present...or when customer has paid for it.
    public class Order
    {
        private long _orderId;
        private string _orderNumber;
        /// <summary>
        /// A set, so the same item can't be added twice.
        /// </summary>
        private ISet<Item> _orderItems;
        private Customer _customer;

        private double _shipping_charges;
        private double _order_cost;

        private bool _is_fast_shipping;
        private bool _is_gift_wrapped;
        /// <summary>
        /// Descriptions that had no free stock. They are still charged in ProcessAmountForOrder.
        /// </summary>
        private IList<ProductDescription> _notAvailableItemDescriptions;

        public Order()
        {
            OrderNumber = OrderNumberHelper.GenerateOrderNumber();
            OrderItems = new HashSet<Item>();
            NotAvailableItemDescriptions = new List<ProductDescription>();
        }

        public Order(bool is_fast_shipping)
        {
            OrderNumber = OrderNumberHelper.GenerateOrderNumber();
            OrderItems = new HashSet<Item>();
            IsFastShipping = is_fast_shipping;
            NotAvailableItemDescriptions = new List<ProductDescription>();
        }


        #region Properties

        /// Return the order id...
        public virtual long OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// Returns the order number
        public virtual string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        /// Returns all the items which are part of this order...
        public virtual ISet<Item> OrderItems
        {
            get { return _orderItems; }
            set { _orderItems = value; }
        }


        /// returns the customer to whom this order belongs...
        public virtual Customer OrderedByCustomer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        /// Return the shipping charges
        public virtual double ShippingCharges
        {
            get { return _shipping_charges; }
            set { _shipping_charges = value; }
        }

        /// Return the order cost
        public virtual double OrderCost
        {
            get { return _order_cost; }
            set { _order_cost = value; }
        }

        /// Returns true if this order uses fast shipping
        public virtual bool IsFastShipping
        {
            get { return _is_fast_shipping; }
            set { _is_fast_shipping = value; }
        }


        public virtual bool IsGiftWrapped
        {
            get { return _is_gift_wrapped; }
            set { _is_gift_wrapped = value; }
        }

        /// Returns the other items if any which are not part of the this order
        /// but have been specified to be shipped with this order.
        public virtual IList<ProductDescription> NotAvailableItemDescriptions
        {
            get { return _notAvailableItemDescriptions; }
            set { _notAvailableItemDescriptions = value; }
        }

        #endregion Properties
    }
}
