// Stand-in for the host's plug-in SDK (Resto.Front.Api), which can't be had here: the interface of
// the plug-in class that the host creates and disposes.
using System;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }
}
