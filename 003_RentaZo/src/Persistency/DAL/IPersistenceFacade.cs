/*
 * Public persistence contract that mirrors the IMapper signatures. Here Get and RecreateTable also
 * take a className to pick their target, while Set and Remove take only the object. It adds
 * reloading performance caches and recreating the whole database.
 */
using System;
using System.Collections.Generic;

namespace RentaZo.Persistency.DAL
{
	public interface IPersistenceFacade
	{
		void ReloadPerformanceCaches();
		void ClearCache();
		List<object> Get(string className);
		List<object> Get(object entity, string className);
		List<object> Get(object entity, object filter, string className);
		List<object> Get(object entity, object filter1, object filterObj2, string className);
		object Get(Guid uid, string className);
		void Set(object obj);
		void Remove(object obj, bool isRealDelete);
		void Remove(object obj, object objFilter, bool isRealDelete);
		void RecreateTable(string className);
		void RecreateDatabase();
	}
}
