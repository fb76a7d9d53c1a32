using System;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// CompositeKey Special class to generate a unique key and entry using the combination of two keys
    /// It overrides all the required functions lie Equals, GetHashCode
    /// It is generally used to combine the parent and child identifiers to form a unique defitnition for the selection
    /// Key of two ids used by OrderShipment, the paid order id and the shipping id. Serializable so
    /// it can serve as a composite identifier.
    /// </summary>
    [Serializable]
    public class CompositeKey
    {
        /// <summary>
        /// Default constructor of the CompositeKey class, generally NHibernate requires and this is used to save the instance in a reposository
        /// </summary>
        public CompositeKey()
        {
            //Default and required by NHibernate based repository
        }

        public CompositeKey(long key1, long key2)
        {
            class1Key = key1;
            class2Key = key2;
        }

        /// <summary>
        /// Key for the first class
        /// </summary>
        public virtual long class1Key { get; set; }

        /// <summary>
        /// Key for the second class
        /// </summary>
        public virtual long class2Key { get; set; }

        public override bool Equals(object o)
        {
            bool res = false;
            // Exact type match, so a subclass instance never equals a CompositeKey.
            if (o == null || o.GetType() != typeof(CompositeKey))
                res = false;
            else
            {
                CompositeKey that = (CompositeKey)o;
                if (class2Key == that.class2Key && class1Key == that.class1Key)
                    res = true;
            }
            return res;
        }

        public override int GetHashCode()
        {
            // Sum of both hashes, so swapped pairs such as (1,2) and (2,1) collide but stay
            // unequal.
            return class1Key.GetHashCode() + class2Key.GetHashCode();
        }
    }
}
