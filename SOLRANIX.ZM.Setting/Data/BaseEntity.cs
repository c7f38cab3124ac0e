/*
 * Gives entities identity equality by Key. Equals, the == and != operators and GetHashCode all go
 * through Key. While either side's Key is null they fall back to reference identity. The Key is
 * set by the protected constructor or, inside the assembly, by its internal setter.
 */
using System;

namespace SOLRANIX.ZM.Setting.Data
{
    public abstract class BaseEntity : IEntity
    {
        private object key;

        public object Key
        {
            get { return key; }
            internal set { key = value; }
        }
        protected BaseEntity()
        {
        }

        protected BaseEntity(object key)
        {
            this.key = key;
        }      

        /// <summary>
        /// 获取主键;
        /// </summary>
        public static object NewKey()
        {
            // Each call returns a new boxed Guid, so keys made this way compare by Guid.Equals and
            // hash by the Guid.
            return Guid.NewGuid();
        }

        /// <summary>
        /// 判断是否相等
        /// </summary>
        public override bool Equals(object entity)
        {
            if (entity == null)
                return false;
            BaseEntity other = entity as BaseEntity;
            if (other == null)
                return false;
            // An entity without a key equals only itself, so two keyless instances with identical
            // fields are unequal.
            if (Key == null || other.Key == null)
                return object.ReferenceEquals(this, other);

            return Key.Equals(other.Key);
        }

        /// <summary>
        /// 判断是否相等
        /// </summary>
        public static bool operator ==(BaseEntity base1, BaseEntity base2)
        {
            if (object.ReferenceEquals(base1, null))
                return object.ReferenceEquals(base2, null);
            return base1.Equals(base2);
        }

        /// <summary>
        /// 判断是否不相等
        /// </summary>
        public static bool operator !=(BaseEntity base1, BaseEntity base2)
        {
            return !(base1 == base2);
        }

        /// <summary>
        /// 获取keyhashCode
        /// </summary>
        public override int GetHashCode()
        {

            if (Key != null)
                return Key.GetHashCode();
            else
                return base.GetHashCode();
        }
    }
}
