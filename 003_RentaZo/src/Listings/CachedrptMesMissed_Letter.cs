/*
 * Wraps rptMesMissed_Letter as a cached Crystal Reports source. It always reports itself as
 * cacheable, never shares database logon info, and uses the default cache timeout.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace RentaZo.Listings
{
[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedrptMesMissed_Letter : Component, ICachedReport
	{
		public CachedrptMesMissed_Letter()
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// The setter discards its value, so these settings cannot be changed.
			set { }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}
		
		public virtual ReportDocument CreateReport()
		{
			rptMesMissed_Letter rpt = new rptMesMissed_Letter();

			// The component's Site is passed on so the report belongs to the same container.
			rpt.Site = Site;

			return rpt;
		}
		
		public virtual String GetCustomizedCacheKey(RequestContext request)
		{
			// This method always returns a null key.
			String key = null;
			
			return key;
		}
	}
}
