using System.Collections;
using System.Runtime.InteropServices;

namespace PrivoVan.G3
{
    /// <summary>
    /// The boards on one G3 loop, in the order G3Loop registers them; edited with
    /// G3BoardCollectionEditor.
    /// </summary>
    [ComVisible(false)]
    public class G3BoardCollection : CollectionBase
    {
        public G3Board this[int index]
        {
            get { return (G3Board)List[index]; }
        }
    }
}
