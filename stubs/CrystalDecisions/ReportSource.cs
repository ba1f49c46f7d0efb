// Stands in for the CrystalDecisions.ReportSource types the program's cached report components
// (CachedrptMesMissed and the like) implement and use.
using System;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.ReportSource
{
    /// <summary>
    /// A component that builds a report on request; CrystalReportViewer accepts one as its source.
    /// </summary>
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    /// <summary>
    /// The request a cache key is made for; nothing here caches, so it carries nothing.
    /// </summary>
    public class RequestContext
    {
    }

    public static class CachedReportConstants
    {
        /// <summary>
        /// How long a cached report may be kept.
        /// </summary>
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
