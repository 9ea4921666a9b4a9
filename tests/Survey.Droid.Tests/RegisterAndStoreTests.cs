/*
 * Checks that each image on the register screen starts its form while register stays the current
 * activity. Also exercises the DataBase question store: creating the table, inserting, updating,
 * selecting all or by id, deleting, and each call's result when the table is missing.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Survey.Adapters;
using Survey.Adpters;
using Xunit;

namespace Survey.Droid.Tests
{
    public class RegisterAndStoreTests : AppTest
    {
        [Theory]
        [InlineData(Resource.Id.button1, typeof(users_register))]
        [InlineData(Resource.Id.imageView2, typeof(business_register))]
        public void EachImageOfRegisterOpensItsForm(int image, Type form)
        {
            var register = Start<register>();
            Host.Launch = false;
            register.FindViewById<ImageView>(image).PerformClick();
            Assert.Equal(form.FullName, Host.Started.Last().Component.ClassName);
            Assert.Same(register, Host.Activities.Last());
        }

        [Fact]
        public void TheQuestionStoreKeepsTheQuestionsUntilDeleted()
        {
            var store = new DataBase();
            Assert.True(store.CreteDataBase());
            Assert.True(store.InsertIntoQuestions(new Questions { Question_No = 1, Question_Text = "Price?", Answer_Type = 2 }));
            Assert.True(store.InsertIntoQuestions(new Questions { Question_No = 2, Question_Text = "Colour?", Answer_Type = 1 }));
            // A second CreteDataBase call still returns true and keeps the two rows inserted
            // before it.
            Assert.True(store.CreteDataBase());

            store.update_questions(2, "Size?", 3);
            var all = store.SelectFromQuestions();
            Assert.Equal(new[] { "1 Price? 2", "2 Size? 3" }, all.Select(q => q.Question_No + " " + q.Question_Text + " " + q.Answer_Type));
            Assert.Equal("Size?", store.SelectFromQuestions(all[1].Id).Single().Question_Text);
            // An id past the last row gives an empty list, not null.
            Assert.Empty(store.SelectFromQuestions(all[1].Id + 1));

            // The expected result is 1 although two rows existed before the delete.
            Assert.Equal(1, store.DeleteAllQuestions());
            Assert.Empty(store.SelectFromQuestions());
        }

        [Fact]
        public void AStoreErrorIsCaughtAndLogged()
        {
            var store = new DataBase();
            // Without CreteDataBase there is no Questions table. Insert returns false, select
            // returns null, delete returns -1, and the error is logged under the sasa tag.
            Assert.False(store.InsertIntoQuestions(new Questions { Question_No = 1, Question_Text = "Price?" }));
            Assert.Null(store.SelectFromQuestions());
            Assert.Equal(-1, store.DeleteAllQuestions());
            Assert.Contains("E/sasa: no such table: Questions", Host.Logcat);
        }
    }
}
