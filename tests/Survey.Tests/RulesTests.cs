/*
 * Calls the rules in Data and Tools directly, without forms: stepping from question to question
 * with MoveQuestion and MoveConditional on the shipped tables, the base conversions over
 * Data.SEED, the modulo 11 check digit, padding, date and time parts, the authorization key check,
 * and the tables kept in XML files. Data holds its tables and current rows in static fields, so
 * StartAt clears the current rows before each walk.
 */
using System;
using System.Data;
using System.IO;
using Borland.Delphi;
using Xunit;

namespace Survey.Tests
{
    using Data = global::Data.Units.Data;
    using Tools = global::Tools.Units.Tools;

    /// <summary>The rules the interviewer's jobs rest on: moving through questions, the conversions, the key check and the tables.</summary>
    public class RulesTests
    {
        /// <summary>
        /// With RQuestions null there is no question being left, so MoveQuestion(1) steps plainly
        /// from sequence − 1 to sequence, e.g. StartAt(7) moves from 6 to 7.
        /// </summary>
        static void StartAt(int sequence)
        {
            Data.RQuestions = null;
            Data.RResponses = null;
            Data.Respondent = 1;
            Data.QSeqNum = sequence - 1;
            Data.MoveQuestion(1);
        }

        /// <summary>Adds the response row that a question form adds for a registered copy.</summary>
        static void Answered(int choice)
        {
            Data.RResponses = Data.TResponses.NewRow();
            Data.RResponses["Respondent"] = Data.Respondent;
            // The row is tied to the current respondent and to the current question's RecId, which
            // is what MoveQuestion looks for when it checks for a jump.
            Data.RResponses["Question"] = Data.RQuestions["RecId"].ToString();
            Data.RResponses["Choice"] = choice;
            Data.TResponses.Rows.Add(Data.RResponses);
        }

        [Fact]
        public void MoveQuestionFindsTheNextSequenceAndItsFormType()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.OpenTables();
                DataRow seventh = Data.TQuestions.NewRow();
                // The seventh row is copied to the front of the table, so table position no longer
                // follows sequence order.
                seventh.ItemArray = Data.TQuestions.Rows[6].ItemArray;
                Data.TQuestions.Rows.RemoveAt(6);
                Data.TQuestions.Rows.InsertAt(seventh, 0);
                StartAt(7);
                Assert.True(Data.fFound);
                Assert.Equal(9, Data.FTNum);
                // Sequence 7 is still found, and RQuestions is the moved row itself; FTNum 9 is
                // that question's form type.
                Assert.Same(seventh, Data.RQuestions);
                StartAt(11);
                // Sequence 11 lies past the last question: not found, and no form type.
                Assert.False(Data.fFound);
                Assert.Equal(0, Data.FTNum);
            }
        }

        [Fact]
        public void MoveQuestionJumpsOnTheAnswerGivenToTheQuestionLeftOnly()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.OpenTables();
                StartAt(1);
                Answered(1);
                // Choice 1 of question 1 has no jump, so the next sequence follows.
                Data.MoveQuestion(1);
                Assert.Equal(2, Data.QSeqNum);

                StartAt(1);
                Answered(2);
                // Choice 2 of question 1 jumps to sequence 3.
                Data.MoveQuestion(1);
                Assert.Equal(3, Data.QSeqNum);
                // Question 3 is left blank: it adds no row, so the jump of question 1 is not taken again.
                Data.MoveQuestion(1);
                Assert.Equal(4, Data.QSeqNum);

                // The same answer of an earlier respondent does not jump.
                StartAt(1);
                Answered(2);
                Data.Respondent = 2;
                // The row belongs to respondent 1, so for respondent 2 it sets off no jump.
                Data.MoveQuestion(1);
                Assert.Equal(2, Data.QSeqNum);
            }
        }

        [Fact]
        public void MoveConditionalGivesTheSequenceOfTheFirstMatchingJumpElseTheOneGiven()
        {
            using (var interviewer = new Interviewer())
            {
                interviewer.OpenTables();
                // Rows.Find looks the question up by primary key; its sequence becomes 30.
                Data.TQuestions.Rows.Find(3)["Sequence"] = 30;
                Data.TConditionals.Rows.Add(2, 1, 1, 2, 9);
                Data.TConditionals.Rows.Add(3, 1, 5, 1, 99);
                // The jump for choice 2 of question 1 leads to question 3, so its new sequence 30
                // comes back, read from the question row.
                Assert.Equal(30, Data.MoveConditional(1, 2, 2));
                // Choice 1 of question 1 has no jump, so the sequence passed in returns.
                Assert.Equal(2, Data.MoveConditional(1, 1, 2));
                Assert.Equal(6, Data.MoveConditional(5, 1, 6));
            }
        }

        [Fact]
        public void BaseConversionsGoBothWays()
        {
            // 6 in the digits "01" is 110; zero gives an empty string.
            Assert.Equal("110", Tools.DecimalToBase(6, "01"));
            Assert.Equal("", Tools.DecimalToBase(0, Data.SEED));
            // A digit missing from the digit set gives −1.
            Assert.Equal(31, Tools.BaseToDecimal("1F", "0123456789ABCDEF"));
            Assert.Equal(-1, Tools.BaseToDecimal("?", "01"));
            foreach (double value in new[] { 1d, 28d, 29d, 841d, 1234567890123d })
                Assert.Equal(value, Tools.BaseToDecimal(Tools.DecimalToBase(value, Data.SEED), Data.SEED));
            // An empty digit set throws OverflowException.
            Assert.Throws<OverflowException>(() => Tools.DecimalToBase(5, ""));
        }

        [Fact]
        public void CalculaDAC11IsTheModulo11CheckDigit()
        {
            // In the usual modulo 11 scheme, weights 2, 3, 4 from the right give 3·2 + 2·3 + 1·4 =
            // 16, remainder 5, and 11 − 5 = 6.
            Assert.Equal("6", Tools.CalculaDAC11("123"));
            Assert.Equal("0", Tools.CalculaDAC11("0"));
            // "6" gives 12, remainder 1, and 11 − 1 = 10, which becomes "0"; "1" gives 2 and 11 −
            // 2 = 9.
            Assert.Equal("0", Tools.CalculaDAC11("6"));
            Assert.Equal("9", Tools.CalculaDAC11("1"));
            // Leading zeros leave the digit unchanged; a non-digit throws.
            Assert.Equal(Tools.CalculaDAC11("11"), Tools.CalculaDAC11("000000011"));
            Assert.ThrowsAny<FormatException>(() => Tools.CalculaDAC11("1x"));
        }

        [Fact]
        public void PadLeftFillsOrCutsTheTrimmedText()
        {
            // Text is trimmed before padding, so " 42 " gives 42 padded to five.
            Assert.Equal("00042", Tools.PadLeft(" 42 ", 5, "0"));
            // Longer text keeps its leftmost characters; width zero returns the trimmed text.
            Assert.Equal("1234", Tools.PadLeft("123456", 4, "0"));
            Assert.Equal("ab", Tools.PadLeft(" ab", 0, "0"));
            // A longer fill is repeated and cut, so "xy" fills three places with "xyx".
            Assert.Equal("xyxab", Tools.PadLeft("ab", 5, "xy"));
        }

        [Fact]
        public void DateAndTimePartsReadTheDayMonthYearHourAndMinute()
        {
            TDateTime date, time;
            // 2024 is a leap year, so 29 February encodes.
            Assert.True(Borland.Vcl.Units.SysUtils.TryEncodeDate(2024, 2, 29, out date));
            Assert.True(Borland.Vcl.Units.SysUtils.TryEncodeTime(13, 5, 0, 0, out time));
            Assert.Equal(29, Tools.DayOf(date));
            Assert.Equal(2, Tools.MonthOf(date));
            Assert.Equal(2024, Tools.YearOf(date));
            Assert.Equal(13, Tools.HourOf(time));
            Assert.Equal(5, Tools.MinuteOf(time));
        }

        [Fact]
        public void CheckAuthorizationRefusesBlankMalformedAndWrongKeys()
        {
            // Blank, whitespace-only, odd-character and wrong keys are all refused.
            Assert.False(Data.CheckAuthorization(""));
            Assert.False(Data.CheckAuthorization("   "));
            Assert.False(Data.CheckAuthorization("key-1234!"));
            Assert.False(Data.CheckAuthorization("UC2N4HBX6YAM"));
            Assert.False(Data.CheckAuthorization("ZZZZZZZZZZ"));
        }

        [Fact]
        public void TablesOpenSaveAndCloseTheirXmlFiles()
        {
            // Without the shipped data, opening the tables creates one operator row, no surveys
            // and Operator.xml.
            using (var interviewer = new Interviewer(shippedData: false))
            {
                interviewer.OpenTables();
                Assert.Equal(1, Data.TOperator.Rows.Count);
                Assert.Equal(0, Data.TSurveys.Rows.Count);
                Assert.True(File.Exists(interviewer["Operator.xml"]));

                Data.ROperator["Location"] = "Hall";
                Data.SaveOperator();
                // SaveOperator writes the change and leaves nothing pending.
                Assert.False(Data.DOperator.HasChanges());
                Assert.Contains("<Location>Hall</Location>", File.ReadAllText(interviewer["Operator.xml"]));

                Data.RResponses = Data.TResponses.NewRow();
                Data.RResponses["Answer"] = "yes";
                Data.TResponses.Rows.Add(Data.RResponses);
                // RecId counts from 1 in a new response table.
                Assert.Equal(1, Data.RResponses["RecId"]);
                Data.ROperator["Target"] = 20;
                // The response row and operator change are not saved before closing; reopening
                // shows CloseDatabase wrote both.
                Data.CloseDatabase();
                Assert.False(Data.AResponses || Data.AOperator);

                Data.OpenDatabase();
                Assert.Equal("yes", Data.TResponses.Rows[0]["Answer"]);
                Assert.Equal(20, Data.ROperator["Target"]);
                Assert.Equal("Hall", Data.ROperator["Location"]);
            }
        }
    }
}
