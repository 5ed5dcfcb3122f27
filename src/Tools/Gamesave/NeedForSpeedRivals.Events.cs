/*
 * After a file opens, builds the save model from the opened file and copies both credit balances
 * into their text boxes.
 */
namespace Modio.Tools.Gamesave
{
    public partial class NeedForSpeedRivals : Tool
    {
        public override void AfterOpen()
        {
            save = new NeedForSpeedRivalsSave(FileIo);

            // A missing stat appears in the box as -1.
            txtRacerCredits.Text = save.RacerCredits.ToString();
            txtCopCredits.Text = save.CopCredits.ToString();
        }

        public override void BeforeSave()
        {
        }
    }
}
