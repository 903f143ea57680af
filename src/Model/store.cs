/*
 * store wraps an array of storeClass1, a class that declares no members.
 */
namespace GallaTix.Model
{
    public class store
    {
        public storeClass1[] Property1 { get; set; }
    }

    public class storeClass1
    {
    }
}
