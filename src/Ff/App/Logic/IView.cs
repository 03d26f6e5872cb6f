/*
 * Base view contract: a window that can marshal calls onto its UI thread through
 * ISynchronizeInvoke and can be disposed. It exposes its controller, visibility and wait cursor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
  /// <summary>
  /// Members are distinct bits, so they can be combined with bitwise OR.
  /// </summary>
  [Flags]
  public enum SLGP_FLAGS {
    SLGP_SHORTPATH = 0x1,
    SLGP_UNCPRIORITY = 0x2,
    SLGP_RAWPATH = 0x4 
  }
  
  public partial interface IView : IWin32Window, ISynchronizeInvoke, IDisposable 
  {
    ControllerBase Controller { get; }
    bool Visible { get; set; }
    bool UseWaitCursor { get; set; }
  }
}
