/*
 * Drives MainActivity's item grid, its side list and its menu. Before each start, StartAs stores
 * the user type and name in the default settings. When Host.Launch is false, started screens are
 * only recorded in Host.Started and the current activity stays last. This lets the tests check the
 * intent each item sends without the new screen taking over.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Widget;
using Xunit;

namespace Survey.Droid.Tests
{
    public class MainActivityTests : AppTest
    {
        MainActivity StartAs(int userType)
        {
            // Commit writes both values before the activity starts, so they are already stored
            // when MainActivity is created.
            Prefs.Edit().PutInt("UserType", userType).PutString("UserName", "Ali").Commit();
            return Start<MainActivity>();
        }

        /// <summary>
        /// Reads the label of each child in order. An empty grid has ChildCount 0 and gives an
        /// empty array.
        /// </summary>
        static string[] Labels(AdapterView grid) => Enumerable.Range(0, grid.ChildCount)
            .Select(i => grid.GetChildAt(i).FindViewById<TextView>(Resource.Id.android_gridview_text).Text).ToArray();

        /// <summary>
        /// Type 7 gets two items, type 6 gets six, and 0 gets none. With no labels, the click on
        /// position 0 is expected to return false, meaning no item listener handled it.
        /// </summary>
        [Theory]
        [InlineData(7, new[] { "إعلانات", "إستطلاع راي" })]
        [InlineData(6, new[] { "إضافة إعلان", "إضافة إستطلاع رأي", "إعلاناتي", "إستطلاعاتي", "طلباتي", "عرض النتائج" })]
        [InlineData(0, new string[0])]
        public void TheGridDependsOnTheUserType(int userType, string[] labels)
        {
            var grid = StartAs(userType).FindViewById<GridView>(Resource.Id.gridView1);
            Assert.Equal(labels, Labels(grid));
            Assert.Equal(labels.Length > 0, grid.PerformItemClick(null, 0, 0));
        }

        [Theory]
        [InlineData(7, 0, "Aliمرحبا", typeof(Advertise_list))]
        [InlineData(7, 1, "Aliمرحبا", typeof(survey_list))]
        [InlineData(6, 0, "ADSueveyمرحبا", typeof(ad_advertise))]
        [InlineData(6, 1, "ADSueveyمرحبا", typeof(Survey_form))]
        public void AGridItemShowsItsNoticeWhoseButtonOpensItsScreen(int userType, int position, string greeting, Type screen)
        {
            var main = StartAs(userType);
            // From here on, started screens are only recorded, so the intent can be read without
            // the new activity opening.
            Host.Launch = false;
            main.FindViewById<GridView>(Resource.Id.gridView1).PerformItemClick(null, position, position);

            var notice = Dialog;
            Assert.False(notice.Cancelable);
            Assert.Equal(greeting, notice.View.FindViewById<TextView>(Resource.Id.txt).Text);
            Assert.NotEmpty(notice.View.FindViewById<Grantland.Widget.AutofitTextView>(Resource.Id.btnYes).Text);
            // Skip(1) passes over MainActivity's own start. Nothing else may be started until the
            // notice's button is pressed.
            Assert.Empty(Host.Started.Skip(1));

            // The neutral button must both close the notice and start the item's screen.
            notice.GetButton((int)DialogButtonType.Neutral).PerformClick();
            Assert.Empty(Host.Dialogs);
            Assert.Equal(screen.FullName, Host.Started.Last().Component.ClassName);
        }

        /// <summary>
        /// For type 6, position 3 opens the survey list directly, while positions 2, 4 and 5 start
        /// nothing. No notice is shown in any of these cases.
        /// </summary>
        [Theory]
        [InlineData(3, typeof(survey_list))]
        [InlineData(2, null)]
        [InlineData(4, null)]
        [InlineData(5, null)]
        public void TheBusinessItemsWithoutNoticeOpenTheirScreenOrNothing(int position, Type screen)
        {
            StartAs(6);
            Host.Launch = false;
            Host.Activities.Last().FindViewById<GridView>(Resource.Id.gridView1).PerformItemClick(null, position, position);
            Assert.Empty(Host.Dialogs);
            // SingleOrDefault gives null when only MainActivity was started, which matches the
            // rows with a null screen. More than one extra start would throw.
            Assert.Equal(screen?.FullName, Host.Started.Skip(1).SingleOrDefault()?.Component.ClassName);
        }

        [Fact]
        public void TheProfileItemOpensTheProfile()
        {
            StartAs(7).FindViewById<ListView>(Resource.Id.recycler).PerformItemClick(null, 0, 0);
            Assert.IsType<profile>(Host.Activities.Last());
        }

        [Theory]
        [InlineData(3, "http://info-site.example/Vission.aspx")]
        [InlineData(4, "http://info-site.example/Values.aspx")]
        [InlineData(5, "http://info-site.example/Goals.aspx")]
        public void APageItemOpensTheWebviewOnItsPage(int position, string page)
        {
            var main = StartAs(7);
            Host.Launch = false;
            var drawer = main.FindViewById<ListView>(Resource.Id.recycler);
            // The side list has nine rows. Positions 3 to 5 each pass their page address in the
            // "page" extra.
            Assert.Equal(9, drawer.ChildCount);
            drawer.PerformItemClick(null, position, position);
            Assert.Equal(typeof(webview).FullName, Host.Started.Last().Component.ClassName);
            Assert.Equal(page, Host.Started.Last().GetStringExtra("page"));
        }

        [Fact]
        public void ExitConfirmedStoresYesEmptyAndFinishesEveryActivity()
        {
            StartAs(7);
            // Two MainActivity instances are started, so choosing exit at row 8, the last row,
            // must finish both.
            StartAs(7).FindViewById<ListView>(Resource.Id.recycler).PerformItemClick(null, 8, 8);
            Dialog.GetButton((int)DialogButtonType.Positive).PerformClick();
            // The positive answer stores an empty string under "Yes". This differs from the null
            // returned when the key was never written.
            Assert.Equal("", Prefs.GetString("Yes", null));
            Assert.Empty(Host.Activities);
        }

        [Fact]
        public void ExitRefusedChangesNothing()
        {
            var main = StartAs(7);
            main.FindViewById<ListView>(Resource.Id.recycler).PerformItemClick(null, 8, 8);
            Dialog.GetButton((int)DialogButtonType.Negative).PerformClick();
            Assert.Null(Prefs.GetString("Yes", null));
            // Only the one activity remains and the dialog is gone, so refusing closes the dialog
            // without finishing anything.
            Assert.Equal(new Activity[] { main }, Host.Activities);
            Assert.Empty(Host.Dialogs);
        }

        [Fact]
        public void TheMenuItemOpensTheDrawer()
        {
            var main = StartAs(6);
            var drawer = main.FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            Assert.False(drawer.IsDrawerOpen(GravityCompat.End));
            // Selecting the action_search item must return true and leave the drawer open at the
            // End edge.
            Assert.True(main.OnOptionsItemSelected(main.OptionsMenu.FindItem(Resource.Id.action_search)));
            Assert.True(drawer.IsDrawerOpen(GravityCompat.End));
        }
    }
}
