
/*
 * Persisted item with an optional integer, float and string, stored under the schema name
 * TestPersistency.
 */
namespace RentaZo.Persistency.Model
{
    public class TestPersistency : DatabaseItem
    {
        public int? m_someInteger { get; set; }
        public float? m_someFloat { get; set; }
        public string m_someString { get; set; }

		// SCHEMA NAME
		public static string className { get { return "TestPersistency"; } }

        public override string ToString ()
        {
			// Null fields format as empty text, so for example a missing float prints as
			// "someFloat ,".
			return string.Format ("someInteger {0}, someFloat {1}, someString {2}, {3}",
				m_someInteger,
				m_someFloat,
				m_someString,
				base.ToString());
		}
	}
}
