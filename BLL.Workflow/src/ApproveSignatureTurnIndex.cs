namespace BLL.Workflow
{
    /// <summary>
    /// The Turn of a request's signature: Employee (0) waits for its signer now, as
    /// SignatureRepo.PendingTurn counts it; Other (1) comes later in the chain.
    /// </summary>
    public enum ApproveSignatureTurnIndex
    {
        Employee = 0,
        Other = 1
    }
}
