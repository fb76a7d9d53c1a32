namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Value holder for a customer's email address.
    /// </summary>
    public class Email
    {
        private string _emailAddress;
        #region Properties

        /// Returns the email address of the customer
        public virtual string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        #endregion Properties
    }
}
