using System.Collections;
using Borland.Vcl;
using Notify = GalreTia.Gateway.Client.NotifyCollectionChangedEventArgs;
using NotifyCollectionChangedAction = GalreTia.Gateway.Client.NotifyCollectionChangedAction;

namespace FenbeBex.ViewModel
{
    public partial class TFilteredListViewModel
    {
        /// <summary>
        /// The root filter's new result, arriving through the capture form: the basic list holds every
        /// item, the visible list the items that pass, by name with their IDs, in the saved order.
        /// </summary>
        void CollectionChanged(object Sender, Notify e)
        {
            if (e.Action != NotifyCollectionChangedAction.Reset)
                return;
            basicList.Clear();
            foreach (object item in RootFilter.AllItems)
                basicList.AddObject(viewModel.GetName(item), viewModel.GetID(item));
            TStringList result = new TStringList();
            foreach (object item in e.NewItems)
                result.AddObject(viewModel.GetName(item), viewModel.GetID(item));
            list = result;
            SetPositions(new ArrayList(positions));
        }
    }
}
