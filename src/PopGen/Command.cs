namespace PopGen
{
    /// <summary>
    /// One command from the command panel, with its parameters as the user typed them. The
    /// generator parses them, so a bad value is reported there with the parameter's number.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// The values start at 5, because CommandControl builds type i + 5 for combo item i.
        /// </summary>
        public enum Type
        {
            CMD_FILL = 5,
            CMD_ISLAND,
            CMD_SMOOTH,
            CMD_BUMP,
            CMD_RSGEN,
            CMD_BUILD,
            CMD_HEAD,
            CMD_OBJECT,
            CMD_TREES,
            CMD_WILDIES,
            CMD_MARKER
        }

        public Command.Type _type;
        public string[] _params;

        public Command(Command.Type type, string[] parameters)
        {
            this._type = type;
            this._params = parameters;
        }
    }
}
