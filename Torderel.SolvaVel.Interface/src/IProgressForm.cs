/*
 * Progress window contract: set a caption, show it against a window handle, then close it.
 */
namespace Torderel.SolvaVel.Interface
{
    // ReSharper disable once InconsistentNaming
    public interface IProgressForm
    {
        void SetCaption(string s);

        void ShowProgress(int hwnd);
        void Close();
    }
}
