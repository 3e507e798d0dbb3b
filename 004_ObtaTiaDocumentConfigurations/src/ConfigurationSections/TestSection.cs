/*
 * Hidden from the designer toolbox, this section builds its sample setting controls through
 * InitializeComponent when constructed.
 */
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.ComponentModel;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class TestSection : ConfigurationSection
    {
        public TestSection()
        {
            InitializeComponent();
        }
    }
}
