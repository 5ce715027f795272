/*
 * Lists five VR_TYPE values from 0 to 4; an unset value is IncomingCommand.
 */
namespace VelvoNix.VRControl
{
    public enum VR_TYPE { IncomingCommand, PhoneBookTypeCommand, PhoneBook, ItemChoiceCommand, Idle }
}
