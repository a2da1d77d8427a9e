using System.Windows;

namespace BrisaVio
{
    public partial class App : Application
    {
    }
}
