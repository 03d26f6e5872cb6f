using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Ids of the menus the application registers itself; plug-ins add their actions as children
    /// of these.
    /// </summary>
    public static class WellknownActionIds
    {
        public static readonly Guid ExportMenu = new Guid("6b0f3a52-2d0e-4c39-9a43-3f6f0d1e7a01");
        public static readonly Guid ImportMenu = new Guid("6b0f3a52-2d0e-4c39-9a43-3f6f0d1e7a02");
        public static readonly Guid ActionsMenu = new Guid("6b0f3a52-2d0e-4c39-9a43-3f6f0d1e7a03");
    }
}
