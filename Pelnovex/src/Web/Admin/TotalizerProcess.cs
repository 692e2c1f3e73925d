/*
 * Exposes administrative database queries as JSON strings. Each public method runs a fixed or
 * assembled SQL statement through one shared DataContext and serializes the returned row or rows
 * with Json.NET. On a DbException it returns the serialized exception instead, so callers must
 * inspect the JSON to tell data from an error. The context is opened in the constructor and
 * released by Dispose, so an instance is used for a series of calls and then disposed.
 * SaveDocument differs from the others because its SQL is generated from a deserialized Document
 * by DocumentScript.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Pelnovex.Web.Storage;

namespace Pelnovex.Web.Admin {
	public sealed class TotalizerProcess : IDisposable {
		const string SqlValidateAgreements = "SELECT CODCLIE,ISNULL(DESCRIP,'') DESCRIP,ISNULL(CODSUCU,'') CODSUCU,ISNULL(ID3,'') ID3,ISNULL(CLASE,'') CLASE,ISNULL(REPRESENT,'') REPRESENT,ISNULL(DIREC1,'') DIREC1,ISNULL(DIREC2,'') DIREC2,ACTIVO,PAIS,ESTADO,CIUDAD,ISNULL(TELEF,'') TELEF,MOVIL,ISNULL(EMAIL,'') EMAIL,ISNULL(FAX,'') FAX,ISNULL(NIT,'') NIT,ISNULL(CODZONA,'') CODZONA,ISNULL(CODVEND,'') CODVEND,ISNULL(CODCONV,'') CODCONV,TIPOCLI,TIPOPVP,INTMORA,ESCREDITO,LIMITECRED,DIASCRED,ESTOLERAN,DIASTOLE,ISNULL(FECHAE,'') FECHAE,ISNULL(OBSERVA,'') OBSERVA,SALDO,SALDOPTOS,MONTOMAX,MTOMAXCRED,PAGOSA,PROMPAGO,RETENIVA,DESCTO,ISNULL(FECHAUV,'') FECHAUV,MONTOUV,ISNULL(NUMEROUV,'') NUMEROUV,ISNULL(FECHAUP,'') FECHAUP,MONTOUP,ISNULL(NUMEROUP,'') NUMEROUP,ESMONEDA,ISNULL(EDOKC,'') EDOKC,ISNULL(CODALTE,'') CODALTE,TIPOID3,ISNULL(DESCORDER,'') DESCORDER,MUNICIPIO,ISNULL(ZIPCODE,'') ZIPCODE,ISNULL(DESCRIPEXT,'') DESCRIPEXT,TIPOID,DBO.FN_ADM_DESCTOCONVENIO(@codclie, @montobase, @cantidad, @fechae) AS DESCTOCV FROM SACLIE WITH (NOLOCK) WHERE CODCLIE = @codclie";
		/// <summary>
		/// Template whose bracketed tokens are replaced as text in SaleStatistics. TIPO 1 rows
		/// carry per-period values, 2 the sums and 3 the averages, ordered by TIPO then PERIODO.
		/// Each token follows a column with no comma, so every replacement must begin with its own
		/// comma.
		/// </summary>
		const string SqlSalesStatistics = "SELECT 1 AS TIPO,[idCodigo],PERIODO[stFields] FROM [dbTable] WITH (NOLOCK) WHERE ([idCodigo]=@idValue) AND PERIODO>=@idPeriodo \n" +
				"UNION \n" +
				"(SELECT 2,[idCodigo],'TOTAL'[stSum] FROM [dbTable] WITH (NOLOCK) WHERE ([idCodigo]=@idValue ) AND PERIODO>=@idPeriodo GROUP BY [idCodigo]) \n" +
				"UNION (SELECT 3, [idCodigo],'PROMEDIO' [stAvg] FROM [dbTable] WITH (NOLOCK) WHERE ([idCodigo]=@idValue) AND PERIODO>=@idPeriodo GROUP BY [idCodigo]) \n" +
				"ORDER BY TIPO, PERIODO";

		/// <summary>
		/// Returns only rows with ACTIVO greater than zero.
		/// </summary>
		const string SqlPaymentInstruments = "SELECT CODTARJ,ISNULL(DESCRIP,'') DESCRIP,ISNULL(CLASE,'') CLASE,ACTIVO,IMPUESTO,DIASDIF,BASERETEN,RETENIVA FROM SATARJ WHERE ACTIVO > 0";
		/// <summary>
		/// Restricted to active taxes flagged with ESRETEN=1.
		/// </summary>
		const string SqlWithHoldingTax = "SELECT CODTAXS,ISNULL(DESCRIP,'') DESCRIP,MTOTAX,ACTIVO,ESPORCT,ESCOSTO,ESLIBROI,ESPARTIC,TIPOIVA,ESTAXVENTA,ESTAXCOMPRA,ESFIJO,ESRETEN,ISNULL(CODOPER,'') CODOPER,MONTOMAX,SUSTRAENDO FROM SATAXES WHERE ACTIVO>0 AND ESRETEN=1";

		/// <summary>
		/// TOP 1 with no ORDER BY, so when several rows share the type, the query does not fix
		/// which one comes back. Style 120 in VARCHAR(10) yields dates as yyyy-mm-dd.
		/// </summary>
		const string SqlWaitDocumentTypeFac  = "SELECT top 1 TIPOFAC,NUMEROD,ISNULL(NROCTROL,'') NROCTROL,ISNULL(STATUS ,'') STATUS,ISNULL(CODSUCU,'') CODSUCU,ISNULL(CODESTA,'') CODESTA,ISNULL(CODUSUA,'') CODUSUA,SIGNO,ISNULL(OTIPO,'') OTIPO,ISNULL(ONUMERO,'') ONUMERO,ISNULL(NUMEROC,'') NUMEROC,ISNULL(NUMEROT,'') NUMEROT,ISNULL(NUMEROR,'') NUMEROR,ISNULL(CONVERT(VARCHAR(10),FECHAD1,120),'') FECHAD1,ISNULL(NUMEROD1,'') NUMEROD1,ISNULL(NUMEROK,'') NUMEROK,ISNULL(NUMEROF,'') NUMEROF,ISNULL(NUMEROP,'') NUMEROP,ESEXPICKUP,ISNULL(MONEDA,'') MONEDA,FACTOR,MONTOMEX,ISNULL(CODCLIE,'') CODCLIE,ISNULL(CODVEND,'') CODVEND,ISNULL(CODUBIC,'') CODUBIC,ISNULL(DESCRIP,'') DESCRIP,ISNULL(DIREC1,'') DIREC1,ISNULL(DIREC2,'') DIREC2,ISNULL(DIREC3,'') DIREC3,PAIS,ESTADO,CIUDAD,ISNULL(TELEF,'') TELEF,ISNULL(ID3,'') ID3,ISNULL(NIT,'') NIT,MONTO,MTOTAX,FLETES,TGRAVABLE,TEXENTO,COSTOPRD,COSTOSRV,DESCTOP,RETENIVA,ISNULL(CONVERT(VARCHAR(10),FECHAI,120),'') FECHAI,ISNULL(CONVERT(VARCHAR(10),FECHAE,120),'') FECHAE,ISNULL(CONVERT(VARCHAR(10),FECHAV,120),'') FECHAV,CANCELI,CANCELA,CANCELE,CANCELC,CANCELT,CANCELG,CANCELP,CAMBIO,ESCONSIG,MTOEXTRA,VALORPTOS,DESCTO1,PCTANUAL,MTOINT1,DESCTO2,PCTMANEJO,MTOINT2,SALDOACT,MTOPAGOS,MTONCREDITO,MTONDEBITO,MTOFINANC,ISNULL(DETALCHQ,'') DETALCHQ,TOTALPRD,TOTALSRV,ISNULL(ORDENC,'') ORDENC,ISNULL(CODOPER,'') CODOPER,NGIROS,NMESES,MTOCOMIVTA,MTOCOMICOB,MTOCOMIVTAD,MTOCOMICOBD,ISNULL(NOTAS1,'') NOTAS1,ISNULL(NOTAS2,'') NOTAS2,ISNULL(NOTAS3,'') NOTAS3,ISNULL(NOTAS4,'') NOTAS4,ISNULL(NOTAS5,'') NOTAS5,ISNULL(NOTAS6,'') NOTAS6,ISNULL(NOTAS7,'') NOTAS7,ISNULL(NOTAS8,'') NOTAS8,ISNULL(NOTAS9,'') NOTAS9,ISNULL(NOTAS10,'') NOTAS10,MTOTOTAL,CONTADO,CREDITO,ISNULL(NUMEROZ,'') NUMEROZ,ISNULL(CONVERT(VARCHAR(10),FECHAR,120),'') FECHAR,ISNULL(CONVERT(VARCHAR(10),FECHAT,120),'') FECHAT,NROUNICO,ISNULL(NUMEROE,'') NUMEROE,MUNICIPIO,ISNULL(CODCONV,'') CODCONV,ISNULL(ZIPCODE,'') ZIPCODE,ESCORREL,ISNULL(AUTSRI,'') AUTSRI,ISNULL(CONVERT(VARCHAR(10),FECHASRI,120),'') FECHASRI,ISNULL(NROESTABLE,'') NROESTABLE,ISNULL(PTOEMISION,'') PTOEMISION,TIPOTRAE,TIPOTRA FROM SAFACT WHERE TIPOFAC = @tipofac";
		/// <summary>
		/// Single context shared by every query method; it lives from the constructor until
		/// Dispose.
		/// </summary>
		DataContext m_Context;

		public void Dispose() {
			if (m_Context != null)
				m_Context.Dispose();
		}

		public TotalizerProcess(string conectionString) {
			m_Context = new DataContext(conectionString);
		}

		/// <summary>
		/// Valida los descuentos de convenio
		/// </summary>
		public string ValidateAgreements(string codClie, decimal montoBase, decimal cantidad, string fechaE) {
			string stResult = "";
			try {
				// The four DataParam names bind the @ parameters, including those passed to the
				// discount function as well as the WHERE filter.
				DataRow dataRow = m_Context.Find(SqlValidateAgreements, new DataParam("codclie", codClie)
				                         , new DataParam("montobase", montoBase)
				                         , new DataParam("cantidad", cantidad)
				                         , new DataParam("fechae", fechaE)
				                        );
				stResult = JsonConvert.SerializeObject(dataRow);
			} catch (DbException ex) {
				// The error is returned as JSON text rather than rethrown; exceptions of other
				// types are not caught and reach the caller.
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

		/// <summary>
		/// Graba documentos
		/// </summary>
		public string SaveDocument(string jsonDocument) {
			string stResult = "";
			try {
				DocumentScript scriptTool = new DocumentScript();
				// Failures while deserializing or generating the script are not DbException, so
				// they propagate out of this method.
				Document dataDoc = JsonConvert.DeserializeObject<Document>(jsonDocument);
				string cmdScript = scriptTool.Generate(dataDoc);
				// The generated script runs through Find, so only a single result row is
				// serialized.
				DataRow rowResult = m_Context.Find(cmdScript);
				stResult = JsonConvert.SerializeObject(rowResult);
			} catch (DbException ex) {
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

		public string PaymentInstruments() {
			string stResult = string.Empty;
			try {
				List<DataRow> rows = m_Context.Select(SqlPaymentInstruments);
				stResult = JsonConvert.SerializeObject(rows);
			} catch (DbException ex) {
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

		/// <summary>
		/// Estadísticas de Ventas
		/// </summary>
		public string SaleStatistics(string dbTable, string idCodigo, string idValue, string idPeriodo, params string[] fldNames) {
			string stResult = string.Empty;
			try {
				string stFields = string.Empty;
				string stSum = string.Empty;
				string stAvg = string.Empty;
				// Example: fldNames {"MONTO AS M", "COSTO"} gives stFields ",MONTO AS M,COSTO",
				// stSum ", SUM(MONTO), SUM(COSTO)" and stAvg ", AVG(MONTO), AVG(COSTO)". The alias
				// is kept for the per-period rows but stripped inside the aggregates.
				foreach (var item in fldNames) {
					stFields += "," + item;
					// The match is case-sensitive, and the test requires a position above zero, so
					// an item starting with " AS " keeps its text whole inside SUM and AVG.
					if (item.IndexOf(" AS ") > 0) {
						stSum += ", SUM(" + item.Substring(0, item.IndexOf(" AS ")) + ")";
						stAvg += ", AVG(" + item.Substring(0, item.IndexOf(" AS ")) + ")";
					} else {
						stSum += ", SUM(" + item + ")";
						stAvg += ", AVG(" + item + ")";
					}
				}

				var sqlSales = new System.Text.StringBuilder(SqlSalesStatistics);
				// Replacement text is upper-cased and spliced in directly, while idValue and
				// idPeriodo stay bound parameters.
				sqlSales.Replace("[stFields]", stFields.ToUpper());
				sqlSales.Replace("[stSum]", stSum.ToUpper());
				sqlSales.Replace("[stAvg]", stAvg.ToUpper());
				sqlSales.Replace("[dbTable]", dbTable.ToUpper());
				sqlSales.Replace("[idCodigo]", idCodigo.ToUpper());
				// With no fldNames all three tokens become empty, so the query returns only the
				// TIPO, key and label columns.
				List<DataRow> rows = m_Context.Select(sqlSales.ToString(),
				                                      new DataParam("idValue", idValue),
				                                      new DataParam("idPeriodo", idPeriodo)
				                                     );
				stResult = JsonConvert.SerializeObject(rows);
			} catch (DbException ex) {
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

		public string WithHoldingTax() {
			string stResult = string.Empty;
			try {
				List<DataRow> rows = m_Context.Select(SqlWithHoldingTax);
				stResult = JsonConvert.SerializeObject(rows);
			} catch (DbException ex) {
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

		public string WaitDocumentTypeFac(string tipoFac) {
			string stResult = string.Empty;
			try {
				// tipoFac is trimmed before binding; a null tipoFac raises NullReferenceException,
				// which this catch does not handle.
				List<DataRow> rows = m_Context.Select(SqlWaitDocumentTypeFac, new DataParam("tipofac", tipoFac.Trim()));
				stResult = JsonConvert.SerializeObject(rows);
			} catch (DbException ex) {
				stResult = JsonConvert.SerializeObject(ex);
			}
			return stResult;
		}

	}
}
