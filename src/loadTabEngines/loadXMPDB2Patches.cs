/*
 * Binds the cached patch list from the patches singleton as the Source of the window's
 * "XMPDB2PatchesViewSource" resource, then calls Refresh on the patches grid so it redraws.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;


namespace ServerInfo.loadTabEngines
{
    public class loadXMPDB2Patches
    {
        public void setXMPDB2PatchesDataGrid(ref ServerInfoMain mySIM)
        {
            singletonXMPDB2Patches mySIXMPDB2Patches = singletonXMPDB2Patches.ptValues;


            CollectionViewSource XMPDB2PatchesViewSource = (CollectionViewSource)mySIM.FindResource("XMPDB2PatchesViewSource");
            XMPDB2PatchesViewSource.Source = mySIXMPDB2Patches.lstXMPDB2Patches;
            mySIM.dGridXMPDB2Patches.Refresh();
        }
    }
}
