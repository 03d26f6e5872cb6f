/*
 * Number series page for one entity type: it loads a query result of series, shows usage per
 * profile and type, and sets the default series.
 */
using DataObjects.NET;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEntityNumberSeriesView : IView
	{
		void LoadNumberSeries(QueryResult numberSeries);
		void SetNumberSeriesUsage(CompanyProfile companyProfile, NumberSeriesType numberSeriesType);
		void SetDefaultNumberSeries(NumberSeries numberSeries);
	}
}
