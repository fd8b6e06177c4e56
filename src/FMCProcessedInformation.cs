/// <summary>
/// Sent with FMCDataWriter.OnFMCDataWritten once an entry has been written.
/// </summary>
public class FMCProcessedInformation
{
}
