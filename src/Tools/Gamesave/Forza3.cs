/*
 * Hooks the Forza3 tool into the host: opening a file parses it into a Forza3Save using the
 * package's profile id, and saving hands the same file stream back to that object.
 */
using System.Linq.Expressions;
using Modio.Core.Controls;
using System.Security.Cryptography;
using Modio.Core.IO;
namespace Modio.Tools.Gamesave
{
    public partial class Forza3 : Tool
    {
        public Forza3()
            : base("4D53084D", "Forza 3", false, "ForzaProfile")
        {
            InitializeComponent();
        }

        private Forza3Save save;

        public override void AfterOpen()
        {
            save = new Forza3.Forza3Save(FileIo, Package.ProfileId);
        }

        public override void BeforeSave()
        {
            save.Save(FileIo);
        }
    }
}
