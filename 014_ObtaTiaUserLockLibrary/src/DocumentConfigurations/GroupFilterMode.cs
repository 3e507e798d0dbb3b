/*
 * Five filter choices, implicitly 0 to 4; NoGroupFilter is the default zero.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    public enum GroupFilterMode
    {
        NoGroupFilter,
        ProtectedGroup,
        Group,
        OU,
        ComputerOU
    }

}
