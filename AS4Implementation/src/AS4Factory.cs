/*
 * Creates one AS4Helper when constructed and hands it out by name, with Initialize and Destroy
 * passed on to that helper's native setup and teardown.
 */
using AS4.Foundation;
using PRIRETIA.ACE.CLI.Foundation.A4;

namespace AS4.Implementation
{
    public class AS4Factory : IA4Factory
    {
        private IAS4Helper iAS4Helper;
        
        public AS4Factory()
        {
            iAS4Helper = new AS4Helper();
        }

        public void Initialize()
        {
            iAS4Helper.Initialize();
        }

        public void Destroy()
        {
            iAS4Helper.UnInitialize();
        }

        public object GetA4Interface(string name)
        {
            // The match ignores case, and any other name, null included, gets null.
            if (string.Compare(name, "IAS4Helper", true) == 0)
                return iAS4Helper;

            return null;
        }
    }
}
