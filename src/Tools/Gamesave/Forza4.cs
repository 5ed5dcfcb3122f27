/*
 * Registers the Forza4 tool with the host and only sets up its component container and font
 * scaling; it overrides neither the open nor the save handling.
 */
using System.Linq.Expressions;
using Modio.Core.Controls;
using System.Security.Cryptography;
using Modio.Core.IO;
namespace Modio.Tools.Gamesave
{
    public partial class Forza4 : Tool
    {
        private System.ComponentModel.IContainer components = null;

        public Forza4()
            : base("", "Forza 4", false, "ForzaProfile")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base class releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
