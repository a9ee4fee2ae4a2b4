using System.Windows.Input;
using System.Threading.Tasks;

namespace GalreTia.MVVM
{
    /// <summary>
    /// This interface adds an ability to command interface to do
    /// asynchronous processing.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        /// <summary>
        /// This function should be called for processing the command.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        Task ExecuteAsync(object parameter);
    }
}
