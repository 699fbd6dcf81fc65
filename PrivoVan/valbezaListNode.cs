namespace PrivoVan
{
    /// <summary>
    /// An entry of a device list; valbezaListNodeProps is the dialog that edits one.
    /// </summary>
    public class valbezaListNode
    {
    }
}
