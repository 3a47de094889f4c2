using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;


namespace ServerInfo.loadTabEngines
{
    public class loadLorladorServices
    {
        public void setLorladorServicesDataGrid(ref ServerInfoMain mySIM)
        {
            // The resource key is spelled "LorlaDor", which differs in case from the class name. It
            // has to match the XAML key exactly.
            singletonLorladorServices mySILorladorServices = singletonLorladorServices.xsValues;


            CollectionViewSource LorladorServicesViewSource = (CollectionViewSource)mySIM.FindResource("LorlaDorServicesViewSource");
            LorladorServicesViewSource.Source = mySILorladorServices.lstLorladorServices;
            mySIM.dGridLorlaDorServices.Refresh();
        }
    }
}
