/*
 * Internal data-mapper contract: fetch lists with zero to three entity or filter arguments, fetch
 * one item by Guid, save, remove with an isRealDelete flag, recreate the table and clear the
 * cache.
 */
using System;
using System.Collections.Generic;

namespace RentaZo.Persistency.DAL
{
	internal interface IMapper
	{
		List<object> Get();
		List<object> Get(object filter);
		List<object> Get(object entity, object filter);
		List<object> Get(object entity, object filterObj1, object filterObj2);
		object Get(Guid uid);
		void Set(object obj);
		void Remove(object obj, bool isRealDelete);
		void Remove(object obj, object objFilter, bool isRealDelete);
		void RecreateTable();
		void ClearCache();
	}
}
