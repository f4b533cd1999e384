using System.Windows;

namespace Anagram
{
    public partial class App : Application
    {
    }
}
