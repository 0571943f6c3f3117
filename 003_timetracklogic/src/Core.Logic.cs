/*
 * Keeps the Logic through which Core's methods reach the database, parameters and auxiliary
 * tables.
 */
namespace time.track.logic
{
    public partial class Core
    {
        public Core(Logic logic)
        {
            _logic = logic;
        }
    }
}
