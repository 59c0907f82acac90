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
        /// The activity cache names its files after this code, so it is computed from Xml alone and
        /// stays the same in every run and process, unlike String.GetHashCode.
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
