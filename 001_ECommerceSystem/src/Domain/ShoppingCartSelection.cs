using System.Linq;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// ShoppingCartSelection Represents product selection by a particular customer, held by the ShoppingCart class
    /// </summary>
    public class ShoppingCartSelection
    {
        /// <summary>
        /// Combines the product id and cart id, so both must be saved first or the key takes their
        /// default 0 values.
        /// </summary>
        CompositeKey shopCartSelectionId;
        private ProductDescription selectedProduct;
        private ShoppingCart selectionCart;
        private int quantity;

        /// <summary>
        /// Default constructor, NHibernate requires one for persistence
        /// </summary>
        public ShoppingCartSelection()
        {
            // The key starts at 0 and 0; NHibernate fills it in on load.
            ShoppingCartSelectionId = new CompositeKey();
        }

        /// <summary>
        /// Constructor for shopping cart selection class, it assigns the ShoppingCart and Product description along with the quantity.
        /// Every selection corresponds to a product and a shopping cart, other information can be fetched from the data base
        /// </summary>
        /// <param name="product">Valid product description for the selection</param>
        /// <param name="cart">Valid shopping cart for the selection</param>
        /// <param name="quantity">Quantity selected</param>
        public ShoppingCartSelection(ProductDescription product, ShoppingCart cart, int quantity)
        {
            ShoppingCartSelectionId = new CompositeKey();
            // Ids are copied now; saving the product or cart afterwards does not update this key.
            ShoppingCartSelectionId.class1Key = product.ProductDescriptionId;
            ShoppingCartSelectionId.class2Key = cart.ShoppingCartId;
            // Registers the selection on both sides before the fields are set; since the sets
            // compare by reference, adding the same product to a cart twice gives two separate
            // selections.
            product.CartSelectionsWithThisProduct.Add(this);
            cart.CartSelections.Add(this);

            CurrentProduct = product;
            ParentCart = cart;
            // Quantity is not range-checked; zero or negative values are stored as given.
            Quantity = quantity;
        }

        /// <summary>
        /// Represents a unique identifier of a selection that is based on combination of product and shopping cart
        /// </summary>
        public virtual CompositeKey ShoppingCartSelectionId
        {
            get { return shopCartSelectionId; }
            set { shopCartSelectionId = value; }
        }

        /// <summary>
        /// Represents a product corresponding to this selection
        /// </summary>
        public virtual ProductDescription CurrentProduct
        {
            get { return selectedProduct; }
            set { selectedProduct = value; }
        }

        /// <summary>
        /// Represents a cart holding this selection
        /// </summary>
        public virtual ShoppingCart ParentCart
        {
            get { return selectionCart; }
            set { selectionCart = value; }
        }

        /// <summary>
        /// Represents a quantity value 
        /// </summary>
        public virtual int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
    }
}
