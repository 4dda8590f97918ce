// Stand-in for the host's plug-in SDK (Resto.Front.Api), which can't be had here: the host's
// dialogs, handed to the plug-in with each offer request.
namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        void ShowOkPopup(string title, string message, string okButtonText);

        void ChangeProgressBarMessage(string message);
    }
}
