// Stand-in for the host's dialogs (Resto.Front.Api.UI), which can't be had here: popups and
// progress messages are printed to standard output.
using System;

namespace Resto.Front.Api.UI
{
    public sealed class ConsoleViewManager : IViewManager
    {
        public void ShowOkPopup(string title, string message, string okButtonText) => Console.WriteLine($"[popup] {title}: {message}");

        public void ChangeProgressBarMessage(string message) => Console.WriteLine($"[progress] {message}");
    }
}
