/*
 * Holds two edge-scrolling switches and gives them value equality. Equals reflects over the
 * instance fields, which for these auto-properties are the compiler-generated backing fields, and
 * logs the name of the first one that differs.
 */
using System;
using System.ComponentModel;

namespace LannoVel.Model
{
    public class EdgeScroll : IEquatable<EdgeScroll>
    {
        [DefaultValue(false)]
        public bool start_allways { get; set; }
        [DefaultValue(false)]
        public bool while_moving { get; set; }

 
        /// <summary>
        /// Packs the two switches into bits 0 and 1, so both true gives 3 and only while_moving
        /// gives 2.
        /// </summary>
        public override int GetHashCode()
        {
            return (start_allways ? 1 : 0) | (while_moving ? 2 : 0);
        }
        public bool Equals(EdgeScroll other)
        {
            // With no == operator declared on this class, this is a plain reference check for
            // null.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var thisFields = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                                      System.Reflection.BindingFlags.Instance |
                                                      System.Reflection.BindingFlags.Public);
            var otherFields = other.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                                        System.Reflection.BindingFlags.Instance |
                                                        System.Reflection.BindingFlags.Public);
            for (int i = 0; i < thisFields.Length; i++)
            {
                object v1 = thisFields[i].GetValue(this);
                object v2 = otherFields[i].GetValue(other);
                if (!v1.Equals(v2))
                {
                    Utils.WriteLine("EdgeScroll differs for {0}", thisFields[i].Name);
                    return false;
                }
            }
            return true;
        }
        public override bool Equals(object obj)
        {
             // A non-EdgeScroll argument becomes null and compares unequal.
             return this.Equals(obj as EdgeScroll);
        }
    }
}
