using Core;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    public class ProgWorkspaceTests
    {
        /// <summary>
        /// At the start, with no workspace of the user's, no default set by the admin and no order
        /// entry, the workspace manager opens the home page by its name (Prog.WorkSpaces.HomePage,
        /// made by reflection) in the main window's work panel, titles the window with it and keeps
        /// it as the user's default.
        /// </summary>
        [Fact]
        public void WithoutOrderEntryTheProgramStartsOnTheHomePageWorkspace()
        {
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() =>
            {
                LoginManager.IsOMSValid = false;
                Core.Table.Themes.LoadTheme(1);
                WorkSpaceManager.LoadWorkSpace("");
                System.AppDomain.CurrentDomain.SetData("type", AppFrame.WorkPanel.Controls.Count == 1 ? AppFrame.WorkPanel.Controls[0].GetType().FullName : "");
                System.AppDomain.CurrentDomain.SetData("title", AppFrame.TitleText);
                System.AppDomain.CurrentDomain.SetData("default", LoginManager.DefaultWorkSpace);
            });
            Assert.Equal("Prog.WorkSpaces.HomePage", domain.GetData("type"));
            Assert.Equal("HOMEPAGE", domain.GetData("title"));
            Assert.Equal("HomePage", domain.GetData("default"));
        }
    }
}
