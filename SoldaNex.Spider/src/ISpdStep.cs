/*
 * Exec runs one step row; SpdTaskBase.Run uses its result to choose the next step.
 */
namespace SoldaNex.Spider
{
    using System;

    public interface ISpdStep
    {
        bool Exec(SoldaNex.Data.SpdData.StepRow sr);
        void SetHttpSim(SoldaNex.NetLib.HttpSimulation http);

        string Action { get; }
    }
}
