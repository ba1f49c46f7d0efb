/*
 * Exposes the rptMesMissed report to the Crystal Reports cache through ICachedReport. The caching
 * properties return fixed values and ignore assignment, and CreateReport builds a new report on
 * every call, so these constants alone decide how the report is cached.
 */
namespace RentaZo.Listings
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using System.ComponentModel;
    using System.Drawing;
    
    
    /// <summary>
    /// Summary description for CachedrptMesMissed.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptMesMissed : Component, ICachedReport
    {
        public CachedrptMesMissed()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assigned values are discarded, so the report stays cacheable whatever a designer or
            // caller sets.
            set
            {
                // do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            rptMesMissed rptObj = new rptMesMissed();
            // The new report is given this component's Site, so it sits in the same container as
            // this component.
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request, and no value from the request is used for the key.
            string key = null;
            return key;
        }
    }
}
