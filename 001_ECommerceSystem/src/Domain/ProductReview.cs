using System;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// ProductReview Class that represents user review for a particular product
    /// </summary>
    public class ProductReview
    {
        /// <summary>
        /// A review holds no reference to its product; the link exists only through
        /// ProductDescription.ProductUserReviews.
        /// </summary>
        private String userComment;
        private String userEmailId;
        /// <summary>
        /// Nullable so that "no rating given" is kept apart from a rating of 0.
        /// </summary>
        private Double? productRating;

        /// <summary>
        /// Constructor of ProductReview
        /// </summary>
        public ProductReview()
        {
        }
        /// <summary>
        /// A string that stores user comment about the product
        /// </summary>
        public virtual String UserComment
        {
            get { return userComment; }
            set { userComment = value; }
        }

        /// <summary>
        /// A string that stores user email information
        /// </summary>
        public virtual String UserEmailId
        {
            get { return userEmailId; }
            set { userEmailId = value; }
        }

        /// <summary>
        /// A double value that stores numerical product rating, null if user did not provide any info
        /// </summary>
        public virtual Double? ProductRating
        {
            get { return productRating; }
            set { productRating = value; }
        }
    }
}
