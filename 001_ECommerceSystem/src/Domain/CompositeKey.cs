using System;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Key of two ids used by OrderShipment, the paid order id and the shipping id. Serializable so
    /// it can serve as a composite identifier.
    /// </summary>
    [Serializable]
    public class CompositeKey
    {
        public long class1Key;
        public long class2Key;

        public CompositeKey()
        {
        }

        public CompositeKey(long key1, long key2)
        {
            class1Key = key1;
            class2Key = key2;
        }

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
