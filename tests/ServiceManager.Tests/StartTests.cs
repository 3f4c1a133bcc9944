/*
 * Checks that a start without sd.sdf, the default of Ui.Run, shows only the no-servers panel at a
 * window height of 650.
 */
using Xunit;

namespace ServiceManager.Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutSavedSettingsTheNoServersPageShows()
        {
            Ui.Run(ui =>
            {
                Assert.True(ui.Get<transparentpanel>("noservicestomonitorpanel").Visible);
                Assert.False(ui.Get<transparentpanel>("servicepanel").Visible);
                Assert.False(ui.Get<transparentpanel>("configurationpanel").Visible);
                Assert.Equal(650, ui.Form.Height);
            });
        }
    }
}
