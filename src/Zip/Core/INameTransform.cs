/*
 * Contract for rewriting file and directory names into another form.
 */
namespace EVRILIX.Zip.Core
{
    public interface INameTransform
    {
        string TransformFile(string name);
        string TransformDirectory(string name);
    }
}
