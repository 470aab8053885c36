//--------------
// Stand-in for Emgu CV's Emgu.Util (Emgu CV is not served here): the base of every disposable
// object of the Emgu CV stand-in. Disposing twice is harmless.
//--------------
using System;

namespace Emgu.Util
{
  public abstract class DisposableObject : IDisposable
  {
    private bool disposed;

    public void Dispose()
    {
      if (disposed) return;
      disposed = true;
      ReleaseResources();
      GC.SuppressFinalize(this);
    }

    protected virtual void ReleaseResources()
    {
    }
  }
}
