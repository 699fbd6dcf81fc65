/*
 * Lets the designer's collection dialog edit a list of G3 boards, offering the four board kinds as
 * new items. It remembers the dialog it created. While that dialog is showing, a further edit
 * request gets a separate editor and dialog instead of reusing this one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using PrivoVan.G3;

namespace PrivoVan.G3
{
    [ComVisible(false)]
    public class G3BoardCollectionEditor : CollectionEditor
    {
        // These types are the ones the designer can choose when adding a board. They are set
        // before the base constructor runs: Mono's CollectionEditor asks for them from there.
        Type[] types = new Type[] { typeof(G3_BBoard), typeof(G3_CBoard), typeof(G3_DBoard), typeof(G3_FBoard) };
        private CollectionForm collectionForm;
        int count = 0;

        public G3BoardCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            return types;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // While this editor's own dialog is visible, the request goes to a fresh editor, which
            // opens its own dialog.
            if (collectionForm != null && collectionForm.Visible)
            {
                G3BoardCollectionEditor ce = new G3BoardCollectionEditor(CollectionType);
                return ce.EditValue(context, provider, value);
            }
            else
                return base.EditValue(context, provider, value);
        }

        protected override CollectionForm CreateCollectionForm()
        {
            collectionForm = base.CreateCollectionForm();
            return collectionForm;
        }

        protected override object CreateInstance(Type ItemType)
        {
            // The cast throws InvalidCastException if a listed type does not derive from G3Board,
            // so every entry in types must derive from it.
            G3Board board = (G3Board)base.CreateInstance(ItemType);
            return board;
        }

        protected override void DestroyInstance(object instance)
        {
            count--;
            base.DestroyInstance(instance);
        }
    }
}
