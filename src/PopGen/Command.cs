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
            CMD_COAST = 5,
            CMD_SETTLEMENT,
            CMD_PLY,
            CMD_MAN,
            CMD_PERSON,
            CMD_TRIBE,
            CMD_CULT,
            CMD_VEH,
            CMD_FLORA,
            CMD_ALGEA,
            CMD_BRIDGE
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
