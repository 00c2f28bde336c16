/*
 * Six page header and footer strings, left, center and right for each, behind a disposable
 * wrapper.
 */
namespace Torderel.SolvaVel.Interface
{
    public interface IPageSetupWrapper : System.IDisposable {
        string LeftHeader { get; set; }

        string CenterHeader { get; set; }

        string RightHeader { get; set; }

        string LeftFooter { get; set; }

        string CenterFooter { get; set; }

        string RightFooter { get; set; }
    }
}
