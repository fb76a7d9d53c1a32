using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// ShoppingCart The main class that stores product selections in a particular shopping experience.
    /// There can be only one cart for a particular customer but multiple selctions for a single product is possible
    /// </summary>
    public class ShoppingCart
    {
        /// <summary>
        /// Filled in by the database mapping; stays 0 until the cart is saved, which matters for
        /// selections keyed on it.
        /// </summary>
        private long shoppinCartId;
        private ISet<ShoppingCartSelection> cartSelections;
        private Customer theCartOfThisCustomer;

        /// <summary>
        /// Default constructor 
        /// </summary>
        public ShoppingCart()
        {
            // Starts empty so selections can be added; the customer link stays null for this
            // constructor.
            CartSelections = new HashSet<ShoppingCartSelection>();
        }
        /// <summary>
        /// Constructor of ShoppingCart. This constructor assigns the customer to the cart and the cart to the customer.
        /// This is kind of two way relationship as required in the UML diagram provided by the course staff. There could be other choices though
        /// </summary>
        /// <param name="customer">Customer object for which the cart is going to be assigned</param>
        public ShoppingCart(Customer customer)
        {
            // Sets both sides of the link; a null customer throws on the next line after
            // CartOfCustomer has been set.
            CartOfCustomer = customer;
            // Replaces any cart the customer already had, which keeps the one-cart-per-customer
            // rule on the object side.
            customer.CustomerCart = this;
            CartSelections = new HashSet<ShoppingCartSelection>();
        }
        /// <summary>
        /// Constructor of Shopping cart that initializes the selections at the same time, 
        /// similar to the one above but this requires a valid cartSelections object that can be assigned to the current ShoppingCart object
        /// </summary>
        /// <param name="customer">Customer object for which the cart is going to be assigned</param>
        /// <param name="selections">Valid cartSelections object</param>
        public ShoppingCart(Customer customer, ISet<ShoppingCartSelection> selections)
        {
            // The given set is used as is and not copied, so a null set leaves the cart with no
            // collection and later Add calls throw.
            CartSelections = selections;
            CartOfCustomer = customer;
            customer.CustomerCart = this;
        }

        /// <summary>
        /// The property that stores id of the cart
        /// </summary>
        public virtual long ShoppingCartId
        {
            get { return shoppinCartId; }
            set { shoppinCartId = value; }
        }

        /// <summary>
        /// The property that stores current selections in the cart.
        /// </summary>
        public virtual ISet<ShoppingCartSelection> CartSelections
        {
            get { return cartSelections; }
            set { cartSelections = value; }
        }

        /// <summary>
        /// The property that stores information on the customer of the cart
        /// </summary>
        public virtual Customer CartOfCustomer
        {
            get { return theCartOfThisCustomer; }
            set { theCartOfThisCustomer = value; }
        }
    }
}
