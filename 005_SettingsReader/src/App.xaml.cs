namespace SettingsReader
{
    using System.Windows;

    /// <summary>
    /// Логика взаимодействия для App.xaml: запуск открывает MainWindow (StartupUri)
    /// </summary>
    public partial class App : Application
    {
    }
}
