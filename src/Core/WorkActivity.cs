namespace ValleRel.Core
{
    public class WorkActivity
    {
        public WorkActivity(string xml)
        {
            Xml = xml;
        }

        public string Xml { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as WorkActivity;
            return other != null && other.Xml == Xml;
        }

        /// <summary>
        /// Computed from Xml alone, as Equals compares Xml, and the same in every run and process,
        /// unlike String.GetHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 17;
                foreach (var c in Xml)
                    hash = hash * 31 + c;
                return hash;
            }
        }
    }
}
