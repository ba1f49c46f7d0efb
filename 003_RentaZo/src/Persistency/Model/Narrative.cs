/*
 * Persisted narrative record holding a nullable id and a message, with a copy constructor and a
 * text form.
 */
namespace RentaZo.Persistency.Model
{
    public class Narrative : DatabaseItem
    {
        public int? m_id { get; set; }
        public string m_message { get; set; }

        public Narrative() { }

        public Narrative(Narrative narrative)
            : base(narrative)
        	{
            m_id = narrative.m_id;
            m_message = narrative.m_message;
        }

        public static string className
        {
          get { return "Narrative"; }
        }

        public override string ToString()
        {
            // A null id or message prints as empty text, e.g. "id , message , ...".
            return string.Format("id {0}, message {1}, {2}", m_id, m_message, base.ToString());
        }
    }
}
