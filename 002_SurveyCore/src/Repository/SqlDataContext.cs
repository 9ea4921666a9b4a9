/*
 * Declares the LINQ to SQL context for the database named Survey2, with table mappings read from
 * attributes on the entity classes. Each constructor hands a connection and a mapping source to
 * DataContext and then calls the OnCreated hook. The properties expose each entity table as a
 * queryable Table.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Configuration;

namespace Survey.Core.Repository
{
    [Database(Name="Survey2")]
    public partial class SqlDataContext : DataContext
    {

        /// <summary>
        /// Static, so every context instance shares one attribute mapping source instead of
        /// building its own.
        /// </summary>
        static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// This is a partial hook; if no other part of the class implements it, the compiler
        /// removes the calls.
        /// </summary>
        partial void OnCreated();

        /// <summary>
        /// Reads the Survey2ConnectionString entry from configuration; if that entry is absent, the
        /// indexer yields null and reading ConnectionString throws NullReferenceException.
        /// </summary>
        public SqlDataContext() :
            base(ConfigurationManager.ConnectionStrings["Survey2ConnectionString"].ConnectionString, mappingSource)
        {
            OnCreated();
        }
        public SqlDataContext(string connection) :
            base(connection, mappingSource)
        {
            OnCreated();
        }
        public SqlDataContext(IDbConnection connection) :
            base(connection, mappingSource)
        {
            OnCreated();
        }
        /// <summary>
        /// Lets a caller supply its own mapping source in place of the shared attribute-based one.
        /// </summary>
        public SqlDataContext(string connection, MappingSource mappingSource) :
            base(connection, mappingSource)
        {
            OnCreated();
        }
        public SqlDataContext(IDbConnection connection, MappingSource mappingSource) :
            base(connection, mappingSource)
        {
            OnCreated();
        }

        #region Tables
        /// <summary>
        /// GetTable returns this context's table for the entity type. Queries over it run only when
        /// enumerated, and inserts queued on it are written by SubmitChanges.
        /// </summary>
        public Table<Criterion> Criterions
        {
            get
            {
                return this.GetTable<Criterion>();
            }
        }
        public Table<CriterionType> CriterionTypes
        {
            get
            {
                return this.GetTable<CriterionType>();
            }
        }
        public Table<Evaluation> Evaluations
        {
            get
            {
                return this.GetTable<Evaluation>();
            }
        }
        public Table<EvaluationType> EvaluationTypes
        {
            get
            {
                return this.GetTable<EvaluationType>();
            }
        }
        public Table<Jurisdiction> Jurisdictions
        {
            get
            {
                return this.GetTable<Jurisdiction>();
            }
        }
        public Table<Response> Responses
        {
            get
            {
                return this.GetTable<Response>();
            }
        }
        public Table<ResponseType> ResponseTypes
        {
            get
            {
                return this.GetTable<ResponseType>();
            }
        }
        public Table<UserGroup> UserGroups
        {
            get
            {
                return this.GetTable<UserGroup>();
            }
        }
        public Table<User> Users
        {
            get
            {
                return this.GetTable<User>();
            }
        }
        public Table<ParticipantResponse> ParticipantResponses
        {
            get
            {
                return this.GetTable<ParticipantResponse>();
            }
        }
        public Table<ParticipantEvaluation> ParticipantEvaluations
        {
            get
            {
                return this.GetTable<ParticipantEvaluation>();
            }
        }
        #endregion
    }
}
