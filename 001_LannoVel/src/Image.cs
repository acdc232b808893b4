/*
 * Static name lookup that forwards to the subclass instance stored in Instance.
 */
namespace LannoVel
{
    public abstract class Image
    {
        protected static Image Instance;
        protected abstract object Get_(string name);
        public static object Get(string name)
        {
            return Instance.Get_(name);
        }
    }
}
