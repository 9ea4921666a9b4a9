/*
 * Unit tests for the shared helpers: salted password hashing, value equality built from an
 * object's fields, looking up members by name through reflection, evaluating expressions with a
 * null result on failure, and attribute queries. Each fact builds its own inputs, so the facts
 * share no state and can run in any order. The private Period, NamedPeriod, Model and
 * MarkAttribute types exist only as fixtures for these checks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Survey.Core.Common;
using ReflectionHelper = Survey.Core.Common.ReflectionHelper;
using Survey.Core.Common.ReflectionExtensions;
using Survey.Core.Services.Impl;
using Xunit;

namespace Survey.Core.Tests
{
    public class CommonTests
    {
        [Fact]
        public void Cryptographer_MakesRandomSaltsAndRepeatableSaltedHashes()
        {
            var cryptographer = new Cryptographer();
            var salt = cryptographer.CreateSalt();
            // Both salt and hash are Base64 text, so their length is checked after decoding, as 64
            // bytes. Two calls must give different salts.
            Assert.Equal(64, Convert.FromBase64String(salt).Length);
            Assert.NotEqual(salt, cryptographer.CreateSalt());

            var hash = cryptographer.GetPasswordHash("heslo", salt);
            Assert.Equal(hash, cryptographer.GetPasswordHash("heslo", salt));
            // Pins down how the hash is made: the password with the salt appended, passed to
            // ComputeHash. Putting the salt first would fail this line.
            Assert.Equal(cryptographer.ComputeHash("heslo" + salt), hash);
            Assert.Equal(64, Convert.FromBase64String(hash).Length);
            // The same password with a fresh salt must give a different hash.
            Assert.NotEqual(hash, cryptographer.GetPasswordHash("heslo", cryptographer.CreateSalt()));
        }

        /// <summary>
        /// Declares two private fields and no equality members, so any equality seen below comes
        /// from ValueObject&lt;Period&gt; alone.
        /// </summary>
        private class Period : ValueObject<Period>
        {
            private readonly string _name;
            private readonly DateTime? _start;

            public Period(string name, DateTime? start)
            {
                _name = name;
                _start = start;
            }
        }

        /// <summary>
        /// Shows that equality in a subclass still compares the fields declared in the base class.
        /// </summary>
        private class NamedPeriod : Period
        {
            public NamedPeriod(string name, DateTime? start) : base(name, start) { }
        }

        [Fact]
        public void ValueObject_EqualByFields_DatesByDay()
        {
            var day = new DateTime(2020, 6, 1, 8, 0, 0);
            var morning = new Period("léto", day);
            // The starts are 8:00 and 20:00 on the same day and still compare equal, with equal
            // hash codes. A start one day later is unequal.
            Assert.True(morning == new Period("léto", day.AddHours(12)));
            Assert.Equal(morning.GetHashCode(), new Period("léto", day.AddHours(12)).GetHashCode());
            Assert.False(new NamedPeriod("léto", day) == new NamedPeriod("zima", day));
            Assert.False(morning == new Period("léto", day.AddDays(1)));
            Assert.Equal(new Period("léto", null).GetHashCode(), new Period("léto", null).GetHashCode());
            Assert.True(morning != new Period("zima", day));
            // A null start against a set one is unequal in both directions, so Equals must cope
            // with null on either side.
            Assert.False(morning.Equals(new Period("léto", null)));
            Assert.False(new Period("léto", null).Equals(morning));
            Assert.False(morning.Equals("léto"));
            // The operators take null operands: an instance against null gives false, and null
            // against null gives true.
            Assert.False(morning == null);
            Assert.True((Period)null == null);
        }

        private class MarkAttribute : Attribute { }

        /// <summary>
        /// Fixture for the lookups. GetName and Total take no arguments, and Field is a public
        /// field, not a property.
        /// </summary>
        [Mark]
        private class Model
        {
            [Description("body")]
            public int Points { get; set; }
            public int Field = 0;
            public string GetName() => "";
            public string Total() => "";
        }

        [Fact]
        public void ReflectionHelper_FindsMethodsAndProperties()
        {
            var methods = typeof(Model).GetPublicNoArgMethods();
            // Looking up "Name" finds GetName, so the search also matches names with a Get prefix.
            // An unknown name gives null rather than throwing.
            Assert.Equal("GetName", ReflectionHelper.FindModelMethodByName(methods, "Name").Name);
            Assert.Equal("Total", ReflectionHelper.FindModelMethodByName(methods, "Total").Name);
            Assert.Null(ReflectionHelper.FindModelMethodByName(methods, "Missing"));
            var properties = typeof(Model).GetPublicGetProperties();
            Assert.Equal("Points", ReflectionHelper.FindModelPropertyByName(properties, "Points").Name);

            // With an object result, x => x.Points wraps the int in a conversion node, and
            // FindProperty must look through it. A field access or a method call gives null.
            Expression<Func<Model, object>> boxed = x => x.Points;
            Expression<Func<Model, object>> field = x => x.Field;
            Expression<Func<Model, object>> call = x => x.GetName();
            Assert.Equal("Points", ReflectionHelper.FindProperty(boxed).Name);
            Assert.Null(ReflectionHelper.FindProperty(field));
            Assert.Null(ReflectionHelper.FindProperty(call));
        }

        [Fact]
        public void ExpressionHelper_EvaluatesOrGivesNull()
        {
            Expression<Func<Model, int>> points = x => x.Points;
            Expression<Func<Model, int>> failing = x => 1 / x.Points;
            // Evaluate gives null for a null model and also when the expression throws: a new
            // Model has Points 0, so 1 / x.Points divides by zero.
            Assert.Equal(3, ExpressionHelper.Evaluate(points, new Model { Points = 3 }));
            Assert.Null(ExpressionHelper.Evaluate(points, null));
            Assert.Null(ExpressionHelper.Evaluate(failing, new Model()));
        }

        [Fact]
        public void AttributeExtensions_FindAttributesOnMembersAndTypes()
        {
            var points = typeof(Model).GetProperty(nameof(Model.Points));
            Assert.True(points.HasCustomAttribute<DescriptionAttribute>());
            Assert.False(points.HasCustomAttribute<ObsoleteAttribute>());
            Assert.Equal("body", points.GetCustomAttribute<DescriptionAttribute>().Description);
            // The overload that takes true must find the same attribute on this property.
            Assert.Equal("body", points.GetCustomAttribute<DescriptionAttribute>(true).Description);
            Assert.Null(points.GetCustomAttribute<ObsoleteAttribute>());

            Assert.True(typeof(Model).HasCustomAttribute<MarkAttribute>());
            // Period has no MarkAttribute. This checks the overload that takes a Type argument.
            Assert.False(typeof(Period).HasCustomAttribute(typeof(MarkAttribute)));
        }
    }
}
