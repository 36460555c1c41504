namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The members every request signature table shares: the signer and the signature's turn.
    /// </summary>
    public interface IRequestSignature
    {
        int UserId { get; }
        // 0: the signature waits for its signer now.
        int Turn { get; }
    }
}
