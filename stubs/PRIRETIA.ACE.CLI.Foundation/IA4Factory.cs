// Stand-in for the host program's plug-in contract: only the members AS4Factory implements.
namespace PRIRETIA.ACE.CLI.Foundation.A4
{
    public interface IA4Factory
    {
        void Initialize();
        void Destroy();
        object GetA4Interface(string name);
    }
}
