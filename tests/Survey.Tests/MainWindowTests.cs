/*
 * Tests the interviewer's main window as started by Interviewer.Run. The cases are: loading an
 * operator file, entering with an empty or a wrong password, the About form, refusing a
 * registration key, switching the language through Parameters.xml, and writing the tables back on
 * close. Each test has its own temporary data folder. The shipped tables are copied in unless
 * shippedData is false. Data.Units.Data and the XML files are checked after the window closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Survey.Tests.Interviewer;

namespace Survey.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowLoadsOnDataFilesAndShowsHostOperatorAndLoginBox()
        {
            // Without the shipped tables, only the Operator.xml written below is present, so the
            // window must load from it alone.
            using (var interviewer = new Interviewer(shippedData: false))
            {
                File.WriteAllText(interviewer["Operator.xml"],
                    "<Survey><Operator><User>tablet</User><Password>7</Password><Location>Room 12</Location><Target>3</Target></Operator></Survey>");
                interviewer.Run(On<MainForm.frmMain>(main =>
                {
                    string user = Get<Label>(main, "txtUser").Text;
                    Assert.Contains("Room 12", user);
                    // Host name and address appear only when a network connection is found, so
                    // that part is checked only then.
                    if (Tools.Units.Tools.IsNetConnected())
                        Assert.Contains(Tools.Units.Tools.strHostName + " @ " + Tools.Units.Tools.strHostIP, user);
                    Assert.True(Get<TextBox>(main, "edtPassword").Visible && Get<TextBox>(main, "edtPassword").Enabled);
                    Assert.Equal("Entrar", Get<Button>(main, "btnEnter").Text);
                    Assert.True(Get<Label>(main, "txtRegister").Visible);
                    main.Close();
                }));
                Assert.False(Data.Units.Data.RegisterOk);
                // After closing, the operator file's User holds this machine's host name in place
                // of the one written above.
                Assert.Contains("<User>" + Tools.Units.Tools.strHostName + "</User>", File.ReadAllText(interviewer["Operator.xml"]));
            }
        }

        [Fact]
        public void EmptyPasswordOfANewOperatorOpensTheControlForm()
        {
            using (var interviewer = new Interviewer())
            {
                // No Operator.xml is copied, so the operator is new. Entering with an empty
                // password opens the control form, and closing it returns to the main window.
                interviewer.Run(
                    On<MainForm.frmMain>(main => Click(main, "btnEnter")),
                    On<ControlForm.frmControl>(control => Click(control, "btnClose")),
                    On<MainForm.frmMain>(main => main.Close()));
                // The stored operator gets an empty Password element.
                Assert.Contains("<Password />", File.ReadAllText(interviewer["Operator.xml"]));
            }
        }

        [Fact]
        public void WrongPasswordSaysIncorrectPassword()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.Run(
                    On<MainForm.frmMain>(main =>
                    {
                        Get<TextBox>(main, "edtPassword").Text = "secret";
                        Click(main, "btnEnter");
                    }),
                    OnMessage(box =>
                    {
                        Assert.Equal("ATENÇÃO", box.Text);
                        Assert.Equal("Senha incorreta!", Data.Units.Data.MsgText);
                        box.Close();
                    }),
                    On<MainForm.frmMain>(main => main.Close()));
            }
        }

        [Fact]
        public void AboutMenuShowsTheProgramAndItsLogo()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.Run(
                    On<MainForm.frmMain>(main => Get<MenuItem>(main, "MenuAbout").PerformClick()),
                    On<About.frmAbout>(about =>
                    {
                        Assert.Equal("Survey", Get<Label>(about, "txtSoftware").Text);
                        // The logo is checked by its image size, 90 by 12.
                        Assert.Equal(new System.Drawing.Size(90, 12), Get<PictureBox>(about, "Galvitix").Image.Size);
                        about.Close();
                    }),
                    On<MainForm.frmMain>(main => main.Close()));
            }
        }

        [Fact]
        public void RegistrationRefusesAWrongKeyAndStoresNothing()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.Run(
                    On<MainForm.frmMain>(main => Click(main, "btnRegister")),
                    On<Registration.frmRegistration>(registration =>
                    {
                        TextBox key = Get<TextBox>(registration, "edtKeyCode");
                        Assert.True(key.Visible);
                        // This key must be refused. The main window keeps its register label and
                        // button, RegisterOk stays false, and Authorization.xml keeps an empty
                        // Register element.
                        key.Text = "UC2N4HBX6YAM";
                        // Enter is sent to the key box to submit it. The next step then waits for
                        // the main window to be on top again.
                        Press(key);
                    }),
                    On<MainForm.frmMain>(main =>
                    {
                        Assert.True(Get<Label>(main, "txtRegister").Visible);
                        Assert.True(Get<Button>(main, "btnRegister").Visible);
                        main.Close();
                    }));
                Assert.False(Data.Units.Data.RegisterOk);
                Assert.Contains("<Register />", File.ReadAllText(interviewer["Authorization.xml"]));
            }
        }

        [Fact]
        public void LangEnUsInParametersGivesEnglishTexts()
        {
            using (var interviewer = new Interviewer())
            {
                // Only the LANG entry is written, and it alone switches the button and label texts
                // to English.
                File.WriteAllText(interviewer["Parameters.xml"], "<Survey><Parameters><LANG>en-US</LANG></Parameters></Survey>");
                interviewer.Run(On<MainForm.frmMain>(main =>
                {
                    Assert.Equal("Enter", Get<Button>(main, "btnEnter").Text);
                    Assert.Equal("REGISTER", Get<Button>(main, "btnRegister").Text);
                    Assert.Equal("« unregistered copy »", Get<Label>(main, "txtRegister").Text);
                    main.Close();
                }));
            }
        }

        [Fact]
        public void ClosingTheMainWindowWritesTheTables()
        {
            using (var interviewer = new Interviewer())
            {
                DateTime old = new DateTime(2001, 1, 1);
                // Every copied file gets an old write time, so the check below shows which files
                // closing rewrote.
                foreach (string file in Directory.GetFiles(interviewer.Folder))
                    File.SetLastWriteTime(file, old);
                interviewer.Run(On<MainForm.frmMain>(main => main.Close()));
                foreach (string table in new[] { "Surveys", "Questions", "Choices", "Conditionals" })
                    Assert.True(File.GetLastWriteTime(interviewer[table + ".xml"]) > old, table);
                // The rewritten Surveys.xml still holds the shipped survey's name.
                Assert.Contains("<Name>Visitor survey</Name>", File.ReadAllText(interviewer["Surveys.xml"]));
            }
        }
    }
}
