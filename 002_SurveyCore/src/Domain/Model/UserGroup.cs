/*
 * A keyed group that keeps its users and jurisdictions in private lists. The lists change only
 * through Add and Remove, and callers read them as array copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Survey.Core.Domain.Model
{
    public class UserGroup : KeyedObject
    {
        private readonly IList<User> _users = new List<User>();
        private readonly IList<Jurisdiction> _jurisdiction = new List<Jurisdiction>();
        public virtual string Name { get; set; }

        public virtual void Add(Jurisdiction child)
        {
            _jurisdiction.Add(child);
        }

        public virtual void Remove(Jurisdiction child)
        {
            _jurisdiction.Remove(child);
        }

        /// <summary>
        /// ToArray builds a new array, so callers cannot change the group's list through the
        /// result.
        /// </summary>
        public virtual Jurisdiction[] GetJurisdiction()
        {
            return _jurisdiction.ToArray();
        }

        public virtual void Add(User child)
        {
            _users.Add(child);
        }

        public virtual void Remove(User child)
        {
            // Remove drops the first equal entry and does nothing if the user is absent.
            _users.Remove(child);
        }

        public virtual User[] GetUsers()
        {
            return _users.ToArray();
        }

        /// <summary>
        /// A group counts as the default one when its Key equals "localhost", ignoring case.
        /// </summary>
        public virtual bool IsDefault()
        {
            return Key.Equals("localhost", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
