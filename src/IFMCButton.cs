/*
 * Marks a button of the FMC keypad.
 */
public interface IFMCButton
{
}
