using System;
using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// ProductDescription the class that represent information onout different products in the shopping system
    /// </summary>
    public class ProductDescription
    {
        /// <summary>
        /// Filled in by the database mapping; stays 0 on a new object until it is saved.
        /// </summary>
        private long descriptionId;
        private String productName;
        private String manufacturerName;
        /// <summary>
        /// Stored as a double, so sums of prices can pick up small binary rounding errors.
        /// </summary>
        private double price;
        private IList<ProductReview> userReviews;
        /// <summary>
        /// Set semantics rely on ShoppingCartSelection equality, which is reference equality since
        /// that class does not override Equals.
        /// </summary>
        private ISet<ShoppingCartSelection> selectionsWithThisProduct;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProductDescription()
        {
            // Both collections start empty rather than null, so callers and the
            // ShoppingCartSelection constructor can add to them right away.
            ProductUserReviews = new List<ProductReview>();
            CartSelectionsWithThisProduct = new HashSet<ShoppingCartSelection>();
        }


        /// <summary>
        /// Id for this product description
        /// </summary>
        public virtual long ProductDescriptionId
        {
            get { return descriptionId; }
            set { descriptionId = value; }
        }

        /// <summary>
        /// Product name for this product
        /// </summary>
        public virtual String ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        /// <summary>
        /// Product manufacturer name for this product
        /// </summary>
        public virtual String ManufacturerName
        {
            get { return manufacturerName; }
            set { manufacturerName = value; }
        }

        /// <summary>
        /// Product price for this product
        /// </summary>
        public virtual double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// The entire product reviews information fo this product
        /// </summary>
        public virtual IList<ProductReview> ProductUserReviews
        {
            get { return userReviews; }
            set { userReviews = value; }
        }

        /// <summary>
        /// Information on the users that currenly have this product in their shopping cart.
        /// This information can be changed to part of the shopping cart, the motivation for having here is show quantity information.
        /// </summary>
        public virtual ISet<ShoppingCartSelection> CartSelectionsWithThisProduct
        {
            // A set passed in replaces the current one without copying it, so the caller and this
            // product share it.
            get { return selectionsWithThisProduct; }
            set { selectionsWithThisProduct = value; }
        }
    }
}
