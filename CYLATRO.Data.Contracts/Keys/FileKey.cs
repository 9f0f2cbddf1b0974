/*
 * Typed key for a File row; kFile exposes the base class's Identifier.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class FileKey : SimpleIdentityKeyBase<FileKey>
    {
        public FileKey()
        {
        }

        public FileKey(int key) : base(key)
        {
        }

        public int kFile => Identifier;
    }
}
