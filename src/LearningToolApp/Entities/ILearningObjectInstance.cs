/*
 * Adds activation and time-window operations to the partial instance interface.
 * SetTimeSpanFromLocalTime takes local dates together with a Windows time zone id.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public partial interface ILearningObjectInstance
    {
        bool IsActive();
        bool HasActivationTimeInTimespan();
        void Deactivate();
        void Activate();
        void SetTimeSpanFromLocalTime(DateTime startDate, DateTime endDate, string windowsTimeZoneId);
    }
}
