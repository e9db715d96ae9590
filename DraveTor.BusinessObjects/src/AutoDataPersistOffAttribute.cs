/*
 * Declares an empty marker attribute that can be placed on fields, properties, return values and
 * parameters.
 */
namespace DraveTor.BusinessObjects {
	using System;
	using System.Data.SqlClient;

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
	public class AutoDataPersistOffAttribute : Attribute {
	}
}
