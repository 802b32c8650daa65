/*
 * Logging levels, from always and none to debug, plus four CRUD operation markers.
 */
namespace EVRILIX.Logging
{
    public enum Level
    {
        Always = 0,
        None = 1,
        Error = 2,
        Information = 3,
        Warning = 4,
        Debug = 5,
        CRUD_C = 6,
        CRUD_R = 7,
        CRUD_U = 8,
        CRUD_D = 9
    }
}
