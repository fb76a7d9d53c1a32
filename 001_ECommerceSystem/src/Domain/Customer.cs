using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Customer with a cart and the paid orders recorded against it.
    /// </summary>
    public class Customer
    {
        private long _customer_id;
        private string _customer_name;
        private Email _email;

        private IList<PaymentApprovedOrder> _customer_paid_orders;

        private ShoppingCart _shoppingCart;

        public Customer()
        {
            // Starts with an empty list so AddPaidOrder can append without a null check.
            CustomerPaidOrders = new List<PaymentApprovedOrder>();
        }

        #region Properties

        /// <summary>
        ///   Returns the customer id
        /// </summary>
        public virtual long CustomerId
        {
            get { return _customer_id; }
            set { _customer_id = value; }
        }

        /// <summary>
        ///   Returns the customer name
        /// </summary>
        public virtual string CustomerName
        {
            get { return _customer_name; }
            set { _customer_name = value; }
        }


        /// <summary>
        ///   Returns the email id
        /// </summary>
        public virtual Email EmailIdentity
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        ///   Returns the list of paid orders by the customer
        /// </summary>
        public virtual IList<PaymentApprovedOrder> CustomerPaidOrders
        {
            get { return _customer_paid_orders; }
            set { _customer_paid_orders = value; }
        }

        /// <summary>
        ///   Returns the customer shopping cart.
        /// </summary>
        public virtual ShoppingCart CustomerCart
        {
            get { return _shoppingCart; }
            set { _shoppingCart = value; }
        }

        #endregion Properties

        /// Adds a paid order to list of customer paid order.
        public virtual void AddPaidOrder(PaymentApprovedOrder order)
        {
            // Sets the back reference before adding, keeping both sides of the customer and paid
            // order link consistent.
            order.PaidByCustomer = this;
            CustomerPaidOrders.Add(order);
        }
    }
}
