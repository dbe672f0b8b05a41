using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GalvoZa.iCare.Tests
{
    [Collection("Program")]
    public class StartupTests
    {
        [Fact]
        public void SignOnShowsTheUsersPanelList()
        {
            DiCareMain main = ProgramFixture.MainWindow;
            string[] panels = ProgramFixture.OnUi(main, () =>
            {
                mdiPanelList list = (mdiPanelList)main.ultraMDIDiCareMain.TabFromKey("PanelList").Form;
                return list.ugdPanelList.Rows.Cast<UltraGridRow>().Select(r => r.Cells["PANEL_NAME"].Value.ToString()).ToArray();
            });
            Assert.Equal("MANAGER,MARY", ProgramFixture.OnUi(main, () => iCareDocumentManager.Current.ConnectInfo.UserName));
            Assert.NotEmpty(panels);
        }
    }
}
