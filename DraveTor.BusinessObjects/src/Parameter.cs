/*
 * Holds a name and value pair that the constructor sets once and the two properties then expose as
 * read-only.
 */
namespace DraveTor.BusinessObjects {
	#region Parameter
	public class Parameter {
		#region members
		private string _parameterName;
		private object _parameterValue;
		#endregion members

		#region properties
		public string ParameterName {
			get { return _parameterName; }
		}

		public object ParameterValue {
			get { return _parameterValue; }
		}
		#endregion

		/// <summary>
		/// Stores both arguments as given, without checking for null.
		/// </summary>
		public Parameter(string ParameterName, object ParameterValue) {
			_parameterName = ParameterName;
			_parameterValue = ParameterValue;
		}
	}
	#endregion
}
