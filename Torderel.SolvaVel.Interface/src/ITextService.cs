/*
 * Reads a text file either whole as one string or as an array of its lines.
 */
namespace Torderel.SolvaVel.Interface
{
    public interface ITextService {
        string ReadFile(string inputFileName);
        string[] ReadAllLines(string inputFileName);
    }
}
