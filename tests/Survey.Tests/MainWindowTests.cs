using System.IO;
using System.Windows.Forms;
using Xunit;
using static Survey.Tests.Interviewer;

namespace Survey.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowLoadsOnDataFilesAndShowsItsLoginBox()
        {
            using (var interviewer = new Interviewer(shippedData: false))
            {
                File.WriteAllText(interviewer["Operator.xml"],
                    "<Survey><Operator><User>tablet</User><Password>7</Password><Location>Room 12</Location><Target>3</Target></Operator></Survey>");
                interviewer.Run(main =>
                {
                    Assert.True(Get<TextBox>(main, "edtPassword").Visible);
                    Assert.True(Get<TextBox>(main, "edtPassword").Enabled);
                    Assert.Contains("Room 12", Get<Label>(main, "txtUser").Text);
                    Assert.True(Get<Label>(main, "txtRegister").Visible);
                    Assert.False(Data.Units.Data.RegisterOk);
                    main.Close();
                });
                Assert.True(File.Exists(interviewer["Parameters.xml"]));
                Assert.Contains("<Location>Room 12</Location>", File.ReadAllText(interviewer["Operator.xml"]));
            }
        }
    }
}
