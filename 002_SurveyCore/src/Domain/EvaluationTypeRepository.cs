/*
 * Reads evaluation types from a SqlDataContext by projecting each stored row into a new
 * EvaluationType model. GetAll, GetById and GetByKey all build on that one query.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{	
	public class EvaluationTypeRepository : IEvaluationTypeRepository
	{		
		/// <summary>
		/// The parameterless constructor keeps this default context, and the other constructor
		/// replaces it with the one passed in.
		/// </summary>
		private SqlDataContext _context = new SqlDataContext();
		
		#region Constructors

		public EvaluationTypeRepository()
		{
			
		}

		public EvaluationTypeRepository(SqlDataContext context)
		{
			_context = context;
		}

		#endregion

		#region IEvaluationTypeRepository Members

		public IQueryable<EvaluationType> GetIQueryableCollection()
		{
			// Returns a deferred query, so nothing runs against the database until a caller
			// enumerates it or adds further filters.
			return from entity in _context.EvaluationTypes select new EvaluationType
			{
				Code = entity.Code,
				Id = entity.Id,
				Bias = entity.Bias,
				Correlation = entity.Correlation,
				ModifiedDate = entity.ModifiedDate,
				ModifiedBy = entity.ModifiedBy,
			};
		}

		public void Save(EvaluationType EvaluationType)
		{
			throw new NotImplementedException();
		}

		public void Delete(EvaluationType EvaluationType)
		{
			throw new NotImplementedException();
		}

		public EvaluationType[] GetAll()
		{
			EvaluationType[] resultArray = GetIQueryableCollection().ToArray();
			return resultArray;
		}

		public EvaluationType GetById(Guid id)
		{
			// Returns null when no type has the id. If several match, the first one is taken.
			return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
		}

		public EvaluationType GetByKey(string key)
		{
			// Compares Code exactly against key and returns null when nothing matches.
			return GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
		}

		#endregion
		
	}
}
