using System;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// CompositeKey Special class to generate a unique key and entry using the combination of two keys
    /// It overrides all the required functions lie Equals, GetHashCode
    /// It is generally used to combine the parent and child identifiers to form a unique defitnition for the selection
    /// </summary>
    public class CompositeKey
    {
        /// <summary>
        /// Default constructor of the CompositeKey class, generally NHibernate requires and this is used to save the instance in a reposository
        /// </summary>
        public CompositeKey()
        {
            //Default and required by NHibernate based repository
        }

        /// <summary>
        /// Key for the first class
        /// </summary>
        public virtual long class1Key { get; set; }

        /// <summary>
        /// Key for the second class
        /// </summary>
        public virtual long class2Key { get; set; }

        /// <summary>
        /// Equals function that is overrided
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass or proxy instance never equals a plain CompositeKey.
            if ((obj == null) || !(this.GetType().Equals(obj.GetType())))
            {
                return false;
            }

            CompositeKey cmp = (CompositeKey)obj;
            // Both key parts must match; equal pairs in reversed order are different keys.
            return class1Key.Equals(cmp.class1Key) && class2Key == cmp.class2Key;
        }

        /// <summary>
        /// HashCode function that is overrided
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Joins the two numbers as text, so (1, 23) and (12, 3) both become "123" and share a
            // hash; Equals still keeps them apart.
            string key = class1Key + "" + class2Key;
            return key.GetHashCode();
        }

    }
}
