/*
 * Runs fixed T-SQL report queries against an accounting and sales database and returns each result
 * as a JSON string. Each public method pairs one SQL constant with named parameters. It then calls
 * SelectJson, which serializes every returned row as a JSON array, or FindJson, which serializes a
 * single row as a JSON object. Both helpers use the one DataContext that the constructor creates
 * and Dispose releases, so an instance must be disposed once its reports have been read. A
 * DbException is not thrown to the caller; it is serialized into the returned string in place of
 * the data. Many queries compare dates as 'yyyy-mm-dd' text, so callers should pass dates in that
 * form.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Newtonsoft.Json;
using Pelnovex.Web.Storage;

namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Keeps every report query as a constant string next to one shared DataContext. Queries built
    /// on GETDATE() work from the server's current date and take no date parameters.
    /// </summary>
    public class ReportProcess : IDisposable
    {
        private const string SqlSalesDetails = "SELECT * FROM " +
                "        (SELECT ROW_NUMBER() OVER (ORDER BY NUMEROD) AS FILA," +
                "		CONVERT(VARCHAR(10),FECHAE,120) FECHA" +
                "		,NUMEROD FACTURA,ISNULL(MONTO ,0.00) MONTONETO,ISNULL(MTOTAX ,0.00) IMPUESTOS" +
                "		,ISNULL((MONTO+MTOTAX),0.00) TOTALOPERACION,ISNULL(CONTADO,0.00) CONTADO" +
                "		,ISNULL(CREDITO,0.00) CREDITO,ISNULL((COSTOPRD + COSTOSRV),0.00) COSTOS" +
                "		,MTOTOTAL - (COSTOPRD + COSTOSRV)  UTILIDAD," +
                "		ROUND((MTOTOTAL - (COSTOPRD + COSTOSRV)) * 100 / MONTO,2) PORCUTIL" +
                "		FROM SAFACT" +
                "		WHERE (TIPOFAC = 'A' OR TIPOFAC = 'B') AND CAST(FECHAE AS DATE)>=@fechaini" +
                "			AND CAST(FECHAE AS DATE)<=@fechafin) AS FACT WHERE FILA > ((@page * @pagesize)-@pagesize)" +
                " AND FILA <= (@page * @pagesize) [WHERE]";
        #region Accounting

        #region Suppliers
        private const string SqlAnalyticalSuppliers = "SET DATEFORMAT YMD SELECT PR.DESCRIP, PR.TELEF, PR.CLASE,T.* " +
                "FROM SAPROV AS PR, " +
                "       (SELECT TR.CODPROV, " +
                "        (CASE WHEN TR.TIPOCXP='10' THEN 'FAC' ELSE CASE WHEN TR.TIPOCXP='30' THEN 'N/C' ELSE " +
                "        CASE WHEN TR.TIPOCXP='60' THEN 'GIR' ELSE 'CUO' END END END) AS TIPOCXP, " +
                "        TR.NUMEROD, TR.DOCUMENT AS DETALLE, CONVERT(VARCHAR(10),TR.FECHAV,120) FECHAV, DATEDIFF(DAY ,TR.FECHAV,@varFechaE) AS DIAS, " +
                "        SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 0 THEN TR.SALDO ELSE 0 END)) AS MONTOPV, " +
                "         SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 1 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 30 " +
                "			THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
                "         SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 31 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 60 " +
                "			THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
                "         SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 61 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 90 " +
                "			THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
                "         SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
                "         SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV, " +
                "         SUM(TR.SALDO) AS TOTAL " +
                "         FROM SAACXP AS TR " +
                "         WHERE TR.SALDO > 0 AND DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND (TR.DOCUMENT NOT LIKE 'REVERSO RETENCION I.V.A%') " +
                "			AND SUBSTRING(TR.TIPOCXP,1,1) in ('1','3','6','7')" +
                "         GROUP BY TR.TIPOCXP,TR.NUMEROD, TR.DOCUMENT, TR.FECHAV,TR.CODPROV) AS T WHERE T.CODPROV=PR.CODPROV ORDER BY PR.CODPROV, T.FECHAV, T.NUMEROD ";

        private const string SqlAnalyticalSupplierH = "DECLARE @varFechaE DATETIME SET DATEFORMAT YMD SET @varFechaE = CONVERT(DATETIME,@fecha,120)" +
            "SELECT PR.CODPROV,PR.DESCRIP,PR.OBSERVA,PR.TELEF,PR.CLASE,T.TOTAL" +
            " FROM SAPROV AS PR, " +
            "	(SELECT TR.CODPROV,SUM(TR.SALDO) AS TOTAL " +
            "	FROM SAACXP TR " +
            "	WHERE DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND TR.SALDO > 0 AND TR.DOCUMENT NOT LIKE 'REVERSO RETENCION I.V.A%' " +
            "		AND SUBSTRING(TR.TIPOCXP,1,1) IN('1','3','6','7') " +
            "	GROUP BY TR.CODPROV) AS T WHERE PR.CODPROV = T.CODPROV ORDER BY PR.CODPROV";

        private const string SqlAnalyticalSupplierD = "SET DATEFORMAT YMD " +
            "DECLARE @varFechaE DATETIME SET @varFechaE = CONVERT(DATETIME,@fecha,120)" +
            "SELECT T.* FROM SAPROV AS PR, " +
            "	(SELECT TR.CODPROV, " +
            "		( CASE WHEN TR.TIPOCXP='10' THEN 'FAC' ELSE CASE WHEN TR.TIPOCXP='30' THEN 'N/C' ELSE " +
            "		CASE WHEN TR.TIPOCXP='60' THEN 'GIR' ELSE 'CUO' END " +
            "		END END ) as TIPOCXP, " +
            "		TR.NUMEROD, TR.DOCUMENT AS DETALLE, CONVERT(VARCHAR(10),TR.FECHAV,120)FECHAV, DATEDIFF(DAY ,TR.FECHAV,@varFechaE) AS DIAS, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 0 THEN TR.Saldo ELSE 0 END)) AS MONTOPV, " +
            "		SUM((CASE WHEN DATEDIFF(day,TR.FECHAV,@varFechaE) >= 1 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 30 THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 31 AND DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 60 THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 61 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 90 THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV, " +
            "		SUM(TR.SALDO) AS TOTAL " +
            "	FROM SAACXP TR " +
            "	WHERE DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND TR.SALDO > 0 AND TR.DOCUMENT NOT LIKE 'REVERSO RETENCION I.V.A%' AND " +
            "		SUBSTRING(TR.TIPOCXP,1,1) IN('1','3','6','7') " +
            "	GROUP BY TR.CODPROV,TR.NUMEROD, TR.DOCUMENT, TR.FECHAV,TIPOCXP) AS T WHERE PR.CODPROV=T.CODPROV AND PR.CODPROV=@codprov ORDER BY PR.CODPROV,T.FECHAV, T.NUMEROD";
        #endregion Suppliers

        #region Customers
        private const string SqlAnalyticalCustomer = "DECLARE @varFechaE DATETIME SET DATEFORMAT YMD SET @varFechaE = CAST(@fecha AS DATETIME) " +
            "SELECT PR.DESCRIP, PR.TELEF, PR.CLASE,T.* " +
            "FROM SACLIE AS PR, " +
            "	(SELECT TR.CODCLIE, TR.NUMEROD, TR.DOCUMENT as DETALLE,CONVERT(VARCHAR(10),TR.FECHAE,120)FECHAE, CONVERT(VARCHAR(10),TR.FECHAV,120)FECHAV, DATEDIFF(DAY ,TR.FECHAV,@varFechaE) AS DIAS, " +
            "		SUM(TR.SALDO) AS TOTAL, (CASE WHEN TR.TIPOCXC ='10' THEN 'FAC' " +
            "		WHEN TR.TIPOCXC='20' THEN 'N/D' WHEN TR.TIPOCXC='60' THEN 'GIR' ELSE 'CUO' " +
            "		END) as TIPOCXC, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 0 THEN TR.SALDO ELSE 0 END)) AS MONTOPV, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 1 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 30 THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 31 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 60 THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 61 AND DATEDIFF(DAY ,TR.FECHAV,@varFechaE) <= 90 THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
            "		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@varFechaE) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV " +
            "	FROM SAACXC TR " +
            "	WHERE DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND TR.SALDO > 0 AND SUBSTRING(TR.TIPOCXC,1,1) in('1','2','6','7') " +
            "	GROUP BY TR.CODCLIE ,TR.TIPOCXC,TR.NUMEROD, TR.DOCUMENT,TR.FECHAE, TR.FECHAV) AS T WHERE T.CODCLIE=PR.CODCLIE ORDER BY T.CODCLIE,T.FECHAV,T.NUMEROD ";
       
        private const string SqlAnalyticalCustomerH = "DECLARE @varFechaE DATETIME SET DATEFORMAT YMD SET @varFechaE = @fecha SELECT T.CODCLIE,PR.DESCRIP,PR.OBSERVA,PR.TELEF,PR.CLASE,T.SALDO " +
            "FROM SACLIE AS PR, " +
			"	(SELECT TR.CODCLIE,SUM(TR.SALDO) AS SALDO " +
			"	FROM SAACXC TR " +
			"	WHERE DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND TR.SALDO > 0 AND SUBSTRING(TR.TipoCxc,1,1) IN ('1','2','6','7') " +
			"	GROUP BY TR.CODCLIE ) AS T WHERE T.CODCLIE=PR.CODCLIE ORDER BY T.CODCLIE";

        private const string SqlAnalyticalCustomerD = "DECLARE @varFechaE DATETIME SET DATEFORMAT YMD SET @varFechaE = @fecha SELECT T.TIPOCXC,T.NUMEROD,T.DETALLE,T.FECHAV,T.DIAS,T.MONTOPV,T.MONTO130,T.MONTO3160,T.MONTO6190,T.MONTO91, T.MONTOV,T.TOTAL FROM SACLIE AS PR, " +
            "	(SELECT TR.CODCLIE, TR.NUMEROD, TR.DOCUMENT AS DETALLE, CONVERT(VARCHAR(10),TR.FECHAV,120)FECHAV, DATEDIFF(DAY ,TR.FECHAV,@varFechaE) AS DIAS, " +
            "		(CASE WHEN TR.TIPOCXC='10' THEN 'FAC' " +
            "		WHEN TR.TipoCxc='20' THEN 'N/D' WHEN TR.TIPOCXC='60' THEN 'GIR' ELSE 'CUO' END) AS TIPOCXC, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 0 THEN TR.SALDO ELSE 0 END)) AS MONTOPV, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 1 AND DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 30 THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 31 AND DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 60 THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 61 AND DATEDIFF(DAY,TR.FECHAV,@varFechaE) <= 90 THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
            "		SUM((CASE WHEN DATEDIFF(DAY,TR.FECHAV,@varFechaE) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV, " +
            "		SUM(TR.SALDO) AS TOTAL " +
            "	FROM SAACXC TR " +
            "	WHERE DATEDIFF(DD,@varFechaE,TR.FECHAE)<=0 AND TR.SALDO > 0 AND SUBSTRING(TR.TIPOCXC,1,1) in('1','2','6','7') " +
            "	GROUP BY TR.CODCLIE ,TR.TIPOCXC,TR.NUMEROD, TR.DOCUMENT, TR.FECHAV) AS T WHERE T.CODCLIE=PR.CODCLIE AND PR.CODCLIE=@codclie ORDER BY T.CODCLIE,T.FECHAV,T.NUMEROD";

        private const string SqlAdvSupplier = "SET DATEFORMAT YMD SELECT ISNULL(SUM(CP.SALDO),0.00) AS ADELPROV " +
            "FROM SAACXP CP INNER JOIN SAPROV PR ON PR.CODPROV=CP.CODPROV " +
            "WHERE SUBSTRING(CONVERT(VARCHAR,CP.FECHAE,120),1,10)<= @fechafin AND (CP.TIPOCXP='50')";

        /// <summary>
        /// Lists supplier documents with type code '50' and any nonzero balance, positive or
        /// negative, sorted by emission date and then supplier. This query filters on the due date
        /// FECHAV. It takes the supplier name from the DESCRIP column of SAACXP itself.
        /// </summary>
        private const string SqlAdvSupplierD = "SET DATEFORMAT YMD " +
            "SELECT CP.DESCRIP PROVEEDOR,CONVERT(VARCHAR(10),CP.FECHAE,120)FECHAE,CP.NUMEROD,CP.SALDO,CP.MONTO " +
            "FROM SAACXP CP INNER JOIN SAPROV PR ON PR.CODPROV=CP.CODPROV WHERE SUBSTRING(CONVERT(VARCHAR,CP.FECHAV,120),1,10)<= @fechafin " +
            "AND (CP.TIPOCXP='50') AND CP.SALDO <> 0.00 ORDER BY FECHAE, CP.CODPROV";

        private const string SqlAdvCustomer = "SET DATEFORMAT YMD SELECT ISNULL(SUM(CC.SALDO),0.00) AS ADELCLI " +
            "FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE " +
            "WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)<= @fechafin AND (CC.TIPOCXC='50')";

        private const string SqlAdvCustomerD = "SET DATEFORMAT YMD SELECT CC.CODCLIE,CL.DESCRIP CLIENTE,CC.DOCUMENT,CONVERT(VARCHAR(10),CC.FECHAE,120) FECHA,CC.NUMEROD,CC.SALDO  " +
            "FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)<= @fechafin " +
            "AND (CC.TIPOCXC='50') AND CC.SALDO <> 0.00";
        #endregion Customers

        #region Effects Receivable

        private const string SqlEffectsReceivable = "SET DATEFORMAT YMD SELECT ISNULL(SUM(CC.Saldo),0.00) as EFECTOSXCOBRAR " +
            "FROM SAACXC CC INNER JOIN SACLIE CL " +
            "ON CL.CODCLIE=CC.CODCLIE " +
			"WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)<= @fechafin AND CC.SALDO > 0 AND (CC.TIPOCXC='60') ";

        /// <summary>
        /// Lists the type '60' customer documents counted by SqlEffectsReceivable, one row each.
        /// FECHAV is returned as a raw datetime rather than as formatted text.
        /// </summary>
        private const string SqlEffectsReceivableD = "SET DATEFORMAT YMD SELECT CC.CODCLIE,CL.DESCRIP,CC.CODOPER,CC.DOCUMENT,CC.FECHAV,CC.MONTO,CC.SALDO " +
            "FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)<= @fechafin " +
            "AND CC.SALDO > 0 AND (CC.TIPOCXC='60')";

        private const string SqlEffectsReceivableDO = "DECLARE @VENCIDO DECIMAL(28,2) DECLARE @PORVENCER DECIMAL(28,2) " +
            "SET DATEFORMAT YMD SET @VENCIDO = (SELECT ISNULL(SUM(CC.SALDO),0.00) AS EFECTOSXCOBRAR FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE " +
            "WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)<= @fechafin AND CC.SALDO > 0 AND (CC.TIPOCXC='60')) " +
            "SET @PORVENCER = (SELECT ISNULL(SUM(CC.SALDO),0.00) AS EFECTOSXCOBRAR FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE " +
            "WHERE SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10)> @fechafin AND CC.SALDO > 0 AND (CC.TIPOCXC='60')) SELECT @VENCIDO VENCIDO,@PORVENCER PORVENCER";
        #endregion Effects Receivable

        #region General Sales
        private const string SqlGeneralSales = "SET DATEFORMAT YMD " +
            "DECLARE @Monto NUMERIC(28,2), @Contado NUMERIC(28,2), @Credito NUMERIC(28,2),@IVA NUMERIC(28,2), " +
            "@Total NUMERIC(28,2), @Costo NUMERIC(28,2),@Descuentos NUMERIC(28,2), @Fletes NUMERIC(28,2), " +
            "@Adelantos NUMERIC(28,2),@Monto1 NUMERIC(28,2), @Contado1 NUMERIC(28,2), @Credito1 NUMERIC(28,2), " +
            "@IVA1 NUMERIC(28,2), @Total1 NUMERIC(28,2), @Costo1 NUMERIC(28,2),@Descuentos1 NUMERIC(28,2), " +
            "@Fletes1 NUMERIC(28,2), @Adelantos1 NUMERIC(28,2),@RetenIVA1 NUMERIC(28,2),@RetenIVA NUMERIC(28,2), " +
            "@TotalND NUMERIC(28,2), @TotalNC NUMERIC(28,2),@IVAND NUMERIC(28,2), @IVANC NUMERIC(28,2), " +
            "@Devoluciones NUMERIC(28,2),@Factor FLOAT " +
            "SET @Monto1=0 " +
            "SET @Contado1=0 " +
            "SET @Credito1=0 " +
            "SET @IVA1=0 " +
            "SET @Total1=0 " +
            "SET @Costo1=0 " +
            "SET @Descuentos1=0 " +
            "SET @Fletes1=0 " +
            "SET @Adelantos1=0 " +
            "SET @RetenIVA1=0 " +
            "SET @IVANC=0.00  " +
            "SET @IVAND=0.00 " +
            "SET @Devoluciones=0.00 " +
            "DECLARE Ventas CURSOR FOR " +
            "	SELECT ISNULL(SUM(B.Signo*(B.Monto-(B.Descto1+B.Descto2)+B.Fletes+(B.MtoTax))),0.00) as Monto, " +
            "		ISNULL(SUM(B.Signo*((B.CancelE+B.CancelC+B.CancelT+B.CancelA))),0.00) as Contado, " +
            "		ISNULL(SUM(B.Signo*(B.Monto-(B.Descto1+B.Descto2)+B.Fletes+(B.MtoTax-B.RetenIVA)) - " +
            "		B.Signo*((B.CancelE+B.CancelC+B.CancelT+B.CancelA))),0.00) as Credito,ISNULL(SUM(B.Signo*B.MtoTax),0.00) as IVA,"+
            "		ISNULL(Sum((B.CostoPrd+B.CostoSrv)*B.Signo),0.00) as Costo, " +
            "		ISNULL(SUM(B.Signo*(B.Monto-B.Descto1-B.Descto2+B.Fletes+(B.MtoTax))),0.00) as Total, " +
            "		ISNULL(Sum((B.Descto1+B.Descto2)*Signo),0.00) as Descuento, " +
            "		ISNULL(Sum(B.Fletes*B.Signo),0.00) as Fletes, " +
            "		ISNULL(Sum(B.CancelA*B.Signo),0.00) as Adelantos, " +
            "		ISNULL(Sum(B.RetenIVA * B.signo),0.00) as RetenIVA " +
            "	FROM SAFACT AS B " +
            "	WHERE SUBSTRING(CONVERT(VARCHAR,B.FechaE,120),1,10)>=@fechaini AND " +
            "	SUBSTRING(CONVERT(VARCHAR,B.FechaE,120),1,10)<=@fechafin " +
            "	AND (B.TipoFac='A' or B.TipoFac='B') " +
            "	OPEN Ventas " +
            "	FETCH NEXT FROM Ventas " +
            "	INTO @Monto,@Contado,@Credito,@IVA,@Costo,@Total,@Descuentos,@Fletes,@Adelantos,@RetenIVA " +
            "	WHILE @@FETCH_STATUS = 0 " +
            "		BEGIN " +
            "			SET @Monto1 = @Monto1 + @Monto " +
            "			SET @Contado1 = @Contado1 + @Contado " +
            "			SET @Credito1 = @Credito1 + @Credito " +
            "			SET @IVA1 = @IVA1 + @IVA " +
            "			SET @Costo1 = @Costo1 + @Costo " +
            "			SET @Total1 = @Total1 + @Total " +
            "			SET @Descuentos1 = @Descuentos1 + @Descuentos " +
            "			SET @Fletes1 = @Fletes1 + @Fletes " +
            "			SET @Adelantos1 = @Adelantos1 + @Adelantos " +
            "			SET @RetenIVA1 = @RetenIVA1 + @RetenIVA " +
            "			FETCH NEXT FROM Ventas " +
            "			INTO @Monto,@Contado,@Credito,@IVA,@Costo,@Total,@Descuentos,@Fletes,@Adelantos,@RetenIVA " +
            "		END " +
            "	IF @Monto1 <> 0 " +
            "		SET @Factor = @IVA1 / @Monto1 " +
            "	ELSE " +
            "		SET @Factor = 0 " +
            "		--SET @Contado1 = @Contado1 - @Contado1*@Factor \n" +
            "		--SET @Credito1 = @Credito1 - @Credito1*@Factor \n" +
            "		SET @Monto1 = @Monto1 - @IVA1 " +
            "	CLOSE Ventas " +
            "	DEALLOCATE Ventas " +
            "	SELECT @TotalND	= ISNULL((Select SUM(SC.Monto-(SC.MtoTax)) " +
            "								FROM SAACXC SC " +
            "                                Where SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10) >= @fechaini " +
            "								and SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10) <= @fechafin " +
            "								And SC.AfectaVta=1 And SC.TipoCxc Like '2%'),0.00) " +
            "	SELECT @TotalNC	= ISNULL((Select SUM(SC.Monto-(SC.MtoTax)) " +
            "								FROM SAACXC SC " +
            "								Where SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10) >= @fechaini " +
            "								and SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10) <= @fechafin " +
            "								And SC.AfectaVta=1 And SC.TipoCxc Like '3%'),0.00) " +
            "	SELECT @IVAND	= ISNULL((Select SUM(SC.MtoTax) " +
            "								FROM SAACXC SC " +
            "								INNER JOIN SACLIE CL ON CL.CodClie=SC.CodClie " +
            "								Where SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10)>= @fechaini " +
            "								and SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10)<= @fechafin  " +
            "								and SC.AfectaVta=1 And SC.TipoCxc Like '2%'),0.00) " +
            "	SELECT @IVANC	= ISNULL((Select SUM(SC.MtoTax) " +
            "								FROM SAACXC SC " +
            "								INNER JOIN SACLIE CL ON CL.CodClie=SC.CodClie " +
            "								Where SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10)>= @fechaini " +
            "								and SUBSTRING(CONVERT(VARCHAR,SC.FechaE,120),1,10)<= @fechafin " +
            "								and SC.AfectaVta=1 And SC.TipoCxc Like '3%'),0.00) " +
            "	SELECT @Devoluciones = ISNULL((Select SUM(s.MtoTotal) " +
            "									FROM SAFACT s " +
            "									WHERE	s.TipoFac = 'B' " +
            "									AND SUBSTRING(CONVERT(VARCHAR,s.FechaE,120),1,10)>= @fechaini " +
            "									and SUBSTRING(CONVERT(VARCHAR,s.FechaE,120),1,10)<= @fechafin),0.00) " +
            "Select ISNULL(@Monto1,0.00) as MONTONETO, ISNULL(@Monto1+@TotalND-@TotalNC,0.00) as MONTOA, " +
            "ISNULL(@IVA1,0.00) as IVA,ISNULL(@Costo1,0.00) as COSTO,ISNULL(@Total1,0.00) as TOTAL, " +
            "ISNULL(@Descuentos1,0.00) as DESCUENTO,ISNULL(@Fletes1,0.00) as FLETES,ISNULL(@Adelantos1,0.00) as ADELANTOS, " +
            "ISNULL(@RetenIVA1,0.00) as RETENIVA,ISNULL(@Contado1,0.00) as CONTADO,ISNULL(@Credito1,0.00) as CREDITO, " +
            "@TotalND as TOTALND,@IVAND as TOTALIVA_ND,@TotalNC as TOTALNC,@IVANC as TOTALIVA_NC,@Devoluciones as DEVOLUCIONES";
        #endregion General Sales

        #region Effects Payable

        private const string SqlEffectsPayable = "SET DATEFORMAT YMD SELECT ISNULL(SUM(CP.SALDO),0.00) AS EFECTOSXPAGAR " +
            "FROM SAACXP CP INNER JOIN SAPROV PR ON PR.CODPROV=CP.CODPROV " +
			"WHERE SUBSTRING(CONVERT(VARCHAR,CP.FECHAV,120),1,10) <= @fechafin AND (CP.TIPOCXP='60') AND CP.SALDO > 0";

        /// <summary>
        /// Returns the per-document rows behind SqlEffectsPayable: supplier code and name, number,
        /// due date as 'yyyy-mm-dd' text, and balance. The embedded line break is only whitespace
        /// to the server.
        /// </summary>
        private const string SqlEffectsPayableD = "SET DATEFORMAT YMD SELECT CP.CODPROV,PR.DESCRIP,CP.NUMEROD,CONVERT(VARCHAR(10),CP.FECHAV,120) FECHAV,CP.SALDO " +
            "FROM SAACXP CP INNER JOIN SAPROV PR ON PR.CODPROV=CP.CODPROV \n" +
			"WHERE SUBSTRING(CONVERT(VARCHAR,CP.FECHAV,120),1,10) <= @fechafin AND (CP.TIPOCXP='60') AND CP.SALDO > 0";

        /// <summary>
        /// Computes the same sum as SqlEffectsPayable with no date limit, covering every positive
        /// type '60' supplier balance. It has no placeholders, so it needs no SET DATEFORMAT.
        /// </summary>
        private const string SqlTotEffectsPayable = "SELECT ISNULL(SUM(CP.SALDO),0.00) AS TEFECTOSXPAGAR " +
            "FROM SAACXP CP INNER JOIN SAPROV PR ON PR.CODPROV=CP.CODPROV " +
			"WHERE (CP.TIPOCXP='60') AND CP.SALDO > 0";

        /// <summary>
        /// Returns the undated total of positive type '60' customer balances, the receivable
        /// counterpart of SqlTotEffectsPayable. The nested ISNULL makes it 0.00 when there are
        /// none.
        /// </summary>
        private const string SqlTotEffectsReceivable = "SELECT ISNULL(SUM(CC.SALDO),0.00) AS TEFECTOSXCOBRAR " +
            "FROM SAACXC CC INNER JOIN SACLIE CL " +
            "ON CL.CODCLIE=CC.CODCLIE " +
			"WHERE (CC.TIPOCXC='60') AND CC.SALDO > 0";
        #endregion Effects Payable

        #region Deferred Debits

        private const string SqlDeferredDebits = "SET DATEFORMAT YMD SELECT ISNULL(ABS(SUM(MONTO)),0) AS DEBITOSDIFERIDOS " +
            "FROM SBDIFE WHERE (CDCD=0 OR CDCD=3) AND SUBSTRING(CONVERT(VARCHAR,FECHALIB,120),1,10) > @fechaini";
        #endregion Deferred Debits

        #region Deferred Credits

        private const string SqlDeferredCredits = "SELECT ISNULL(ABS(SUM(MONTO)),0) AS CREDITOSDIFERIDOS FROM SBDIFE " +
            "WHERE (CDCD=1 OR CDCD=2) AND SUBSTRING(CONVERT(VARCHAR,FECHALIB,120),1,10) > @fechaini";
        #endregion Deferred Credits

        #region SQLs for both payment Graph analysis

        private const string SqlTotPaymentCxC = "SELECT ISNULL(SUM(MONTO),0.00) AS TOTALPAGOSCxC FROM SAPAGCXC " +
            "WHERE (TIPOCXC = '10' OR TIPOCXC LIKE '2%' OR TIPOCXC = '70') AND ESRETEN <> 1 AND MONTO > 0 AND "+
			"CONVERT(VARCHAR(10),FECHAE,120) >= @fechaini AND CONVERT(VARCHAR(10),FECHAE,120) <= @fechafin";

        private const string SqlTotPaymentsCxC = "SELECT ISNULL(SUM(MONTO),0.00) AS TOTALPAGOSCxC FROM SAPAGCXC " +
            "WHERE (TIPOCXC = '10' OR TIPOCXC LIKE '2%' OR TIPOCXC = '70') AND ESRETEN <> 1 AND MONTO > 0 AND DATEPART(MM,FECHAE) = @mes AND "+
			"DATEPART(YYYY,FECHAE) = @anio";

        #endregion SQLs for both payment Graph analysis

        #region Payment graph analysis

        /// <summary>
        /// Returns one total per year and month for the range, in chronological order. Only months
        /// that have at least one matching payment appear; empty months are missing rather than
        /// zero, unlike SqlPaymentsLastMonths.
        /// </summary>
        private const string SqlPaymentsMonths = "SELECT SUM(MONTO)AS MONTO,DATEPART(YYYY,FECHAE) AS ANIO,DATEPART(MM,FECHAE)AS MES \n"+
            "FROM SAPAGCXC WHERE CONVERT(VARCHAR(10),FECHAE,120) >= @fechaini AND CONVERT(VARCHAR(10),FECHAE,120) <= @fechafin \n"+
			"AND (TIPOCXC = '10' OR TIPOCXC LIKE '2%' OR TIPOCXC = '70') AND ESRETEN <> 1 AND MONTO > 0.00 GROUP BY DATEPART(YYYY,FECHAE),DATEPART(MM,FECHAE) ORDER BY ANIO,MES";

				private const string SqlPaymentsLastMonths = "DECLARE @fechaini DATE DECLARE @fechafin DATE \n" +
                                                            "SET @fechaini = DATEADD(MM,-6,CAST(DATEADD(DD,-(DAY(GETDATE())-1),GETDATE()) AS DATE)) \n" +
                                                            "SET @fechafin = CAST(DATEADD(DD,-(DAY(GETDATE())),GETDATE()) AS DATE) " +
                                                            "SELECT A.*, CAST(0.00 AS DECIMAL(18,3)) AS MONTO INTO #RESULT FROM " +
                                                            "(SELECT MONTH(@fechaini) AS MES, YEAR(@fechaini) as ANIO " +
                                                            "UNION " +
                                                            "SELECT MONTH(DATEADD(mm,1,@fechaini)) AS MES, YEAR(dateadd(mm,1,@fechaini)) AS ANIO " +
                                                            "UNION " +
                                                            "SELECT MONTH(DATEADD(mm,2,@fechaini)) AS MES, YEAR(dateadd(mm,2,@fechaini)) AS ANIO " +
                                                            "UNION " +
                                                            "SELECT MONTH(DATEADD(mm,3,@fechaini)) AS MES, YEAR(dateadd(mm,3,@fechaini)) AS ANIO " +
                                                            "UNION " +
                                                            "SELECT MONTH(dateadd(mm,4,@fechaini)) AS MES, YEAR(dateadd(mm,4,@fechaini)) AS ANIO " +
                                                            "UNION " +
                                                            "SELECT MONTH(dateadd(mm,5,@fechaini)) AS MES, YEAR(dateadd(mm,5,@fechaini)) AS ANIO ) AS A " +
                                                            "UPDATE #RESULT SET MONTO = (SELECT ISNULL(SUM(B.MONTO), 0.00) " +
			                                                            "FROM SAPAGCXC AS B " +
			                                                            "WHERE YEAR(B.FECHAE) = ANIO AND MONTH(B.FECHAE) = MES AND " +
			                                                            "(B.TIPOCXC = '10' OR B.TIPOCXC LIKE '2%' OR B.TIPOCXC = '70') " +
			                                                            "AND B.ESRETEN <> 1 AND B.MONTO > 0.00 ) SELECT * FROM #RESULT DROP TABLE #RESULT";

			                                                            

        #endregion Payment graph analysis

        #region Sales graph analysis

        /// <summary>
        /// Returns signed A and B invoice sales (MONTO*SIGNO) grouped by year and month over the
        /// range. Months without invoices are absent from the result, and there is no ISNULL on the
        /// sum.
        /// </summary>
        private const string SqlSales = "SELECT SUM(MONTO*SIGNO)AS MONTO,DATEPART(YYYY,FECHAE) AS ANIO,DATEPART(MM,FECHAE)AS MES \n"+
            "FROM SAFACT WHERE CONVERT(VARCHAR(10),FECHAE,120) >= @fechaini AND CONVERT(VARCHAR(10),FECHAE,120) <= @fechafin AND " +
			"TIPOFAC IN('A','B') GROUP BY DATEPART(YYYY,FECHAE),DATEPART(MM,FECHAE) ORDER BY ANIO,MES";

        /// <summary>
        /// Builds a six-month sales series the same way as SqlPaymentsLastMonths, filled from A and
        /// B invoices as MONTO*SIGNO. Invoices with a negative SIGNO reduce a month's total, and
        /// months without invoices stay at 0.00.
        /// </summary>
        private const string SqlSalesLastMonths = "DECLARE @fechaini DATE DECLARE @fechafin DATE " +
                                                    "SET @fechaini = DATEADD(MM,-6,CAST(DATEADD(DD,-(DAY(GETDATE())-1),GETDATE()) AS DATE)) " +
                                                    "SET @fechafin = CAST(DATEADD(DD,-(DAY(GETDATE())),GETDATE()) AS DATE) " +
                                                    "SELECT A.*, CAST(0.00 AS DECIMAL(18,3)) AS MONTO INTO #RESULT FROM " +
                                                    "(SELECT MONTH(@fechaini) AS MES, YEAR(@fechaini) as ANIO " +
                                                    "UNION " +
                                                    "SELECT MONTH(DATEADD(mm,1,@fechaini)) AS MES, YEAR(dateadd(mm,1,@fechaini)) AS ANIO " +
                                                    "UNION " +
                                                    "SELECT MONTH(DATEADD(mm,2,@fechaini)) AS MES, YEAR(dateadd(mm,2,@fechaini)) AS ANIO " +
                                                    "UNION " +
                                                    "SELECT MONTH(DATEADD(mm,3,@fechaini)) AS MES, YEAR(dateadd(mm,3,@fechaini)) AS ANIO " +
                                                    "UNION " +
                                                    "SELECT MONTH(dateadd(mm,4,@fechaini)) AS MES, YEAR(dateadd(mm,4,@fechaini)) AS ANIO " +
                                                    "UNION " +
                                                    "SELECT MONTH(dateadd(mm,5,@fechaini)) AS MES, YEAR(dateadd(mm,5,@fechaini)) AS ANIO ) AS A " +
                                                    "UPDATE #RESULT SET MONTO = (SELECT ISNULL(SUM(B.MONTO*B.SIGNO), 0.00) " +
			                                                    "FROM SAFACT AS B " +
			                                                    "WHERE YEAR(B.FECHAE) = ANIO AND MONTH(B.FECHAE) = MES AND B.TIPOFAC IN('A','B')) SELECT * FROM #RESULT DROP TABLE #RESULT";
        #endregion Sales graph analysis

        #region Sales Invoice Credit D

        /// <summary>
        /// Lists A and B invoices in the range whose unpaid part is positive. CREDITO is the signed
        /// amount minus both discounts, plus freight, plus tax less VAT retention, minus the signed
        /// sum of the four CANCEL fields. For example, amount 1000, tax 160, retention 120 and 500
        /// paid with SIGNO 1 give 1000 + 40 - 500 = 540. The expression is repeated in WHERE
        /// because a select alias cannot be used there.
        /// </summary>
        private const string SqlSalesInvoiceCreditD = "SELECT NUMEROD FACTURA,CODCLIE CLIENTE,DESCRIP DESCRIPCION," +
            "CONVERT(VARCHAR(10),FECHAE,120) FECHA,\n" +
            "ISNULL(SIGNO*(MONTO-(DESCTO1+DESCTO2)+FLETES+(MTOTAX-RETENIVA)) - SIGNO*((CANCELE+CANCELC+CANCELT+CANCELA)),0.00) AS \n" +
            "CREDITO FROM SAFACT AS B WHERE SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10)>= @fechaini AND SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10)<= \n" +
            "@fechafin AND (TIPOFAC='A' OR TIPOFAC='B') AND (SIGNO*(MONTO-(DESCTO1+DESCTO2)+FLETES+(MTOTAX-RETENIVA)) - \n" +
            "SIGNO*((CANCELE+CANCELC+CANCELT+CANCELA))) > 0.00";

        #endregion Sales Invoice Credit D

        #region Sales Invoice Cash D
        /// <summary>
        /// Lists A and B invoices in the range with a paid amount. CONTADO returns the unsigned sum
        /// of the four CANCEL fields. The test in WHERE keeps only rows where SIGNO and that sum
        /// have the same sign.
        /// </summary>
        private const string SqlSalesInvoiceCashD = "SELECT NUMEROD FACTURA,CODCLIE CLIENTE,DESCRIP DESCRIPCION," +
			"CONVERT(VARCHAR(10),FECHAE,120) FECHA,\n" +
    		"ISNULL((CANCELE+CANCELC+CANCELT+CANCELA),0.00) AS CONTADO FROM SAFACT WHERE SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10)>= @fechaini AND SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10)<=\n" +
			"@fechafin AND (TIPOFAC='A' OR TIPOFAC='B') AND  SIGNO*(CANCELE+CANCELC+CANCELT+CANCELA) > 0.00 ";
        #endregion Sales Invoice Cash D

        #region Accounts payable

        /// <summary>
        /// Totals the positive balances of supplier documents of type '10', any type starting with
        /// '3', or '70', with no date limit. The outer ISNULL around the scalar subquery guarantees
        /// a single 0.00 row even when the inner sum has nothing to add.
        /// </summary>
        private const string SqlTotAcctPayable = "SET DATEFORMAT YMD SELECT ISNULL((SELECT ISNULL(SUM(CP.SALDO),0.00) " +
            "FROM SAACXP CP INNER JOIN SAPROV PR " +
            "ON PR.CODPROV=CP.CODPROV WHERE (CP.TIPOCXP='10' OR CP.TIPOCXP like '3%' OR CP.TIPOCXP='70') " +
            "AND CP.SALDO > 0),0.00) AS TCTASXPAGAR";

        private const string SqlTotAcctsPayable = "SET DATEFORMAT YMD SELECT ISNULL((SELECT ISNULL(SUM(CP.SALDO),0.00) " +
            "FROM SAACXP CP INNER JOIN SAPROV PR " +
            "ON PR.CODPROV=CP.CODPROV WHERE SUBSTRING(CONVERT(VARCHAR,CP.FECHAV,120),1,10)<= @fechafin AND (CP.TIPOCXP='10' OR CP.TIPOCXP LIKE '3%' OR " +
			"CP.TIPOCXP='70') AND CP.SALDO > 0),0.00) AS CTASXPAGAR";
        #endregion Accounts payable

        #region ItemsInvoice

        /// <summary>
        /// Returns the lines of one invoice, selected by NUMEROD alone, in NROLINEA order, with
        /// item code, description, quantity, price and line total.
        /// </summary>
        private const string SqlItemsInvoice = "SELECT CODITEM, DESCRIP1 DESCRIP,CANTIDAD,PRECIO,TOTALITEM FROM " +
            "SAITEMFAC WHERE NUMEROD = @numero ORDER BY NROLINEA";

        #endregion ItemsInvoice

        #region Releases

        private const string SqlTotReleases = "SET DATEFORMAT YMD SELECT ISNULL(SUM(MONTO),0.00) AS DESCARGOS " +
            "FROM SAOPEI WHERE SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10) >= @fechaini AND SUBSTRING(CONVERT(VARCHAR,FECHAE,120),1,10) <= \n " +
			"@fechafin AND (TIPOOPI='P')";
        #endregion Releases

        #region CommissionsSale

        #region Services service
        /// <summary>
        /// Sums the collection and sale commissions of A and B invoices in the range that contain
        /// at least one line whose item code is in SASERV. EXISTS tests each invoice once, so an
        /// invoice with three service lines adds its commission only once.
        /// </summary>
        private const string SqlServiceFees = "SET DATEFORMAT YMD " +
            "SELECT ISNULL(SUM(S.MTOCOMICOB + S.MTOCOMIVTA),0.00) COMISIONSERV FROM SAFACT S WHERE EXISTS(SELECT SF.NUMEROD FROM SAITEMFAC SF " +
				"INNER JOIN SASERV SV ON SF.CODITEM = SV.CODSERV WHERE SF.NUMEROD = S.NUMEROD) "+
				"AND CONVERT(VARCHAR(10),S.FECHAE,120) >= @fechaini AND CONVERT(VARCHAR(10),S.FECHAE,120) <= @fechafin \n"+
				"AND (S.TIPOFAC = 'A' OR S.TIPOFAC = 'B')";

        /// <summary>
        /// Returns one row per service line of A and B invoices in the range with a positive
        /// commission. SUBTOTAL is that line's quantity times price, but COMISION is the
        /// invoice-level total. COMISION therefore repeats on every service line of the same
        /// invoice, and adding up the column counts it once per line.
        /// </summary>
        private const string SqlServiceFeesD = "SET DATEFORMAT YMD SELECT S.NUMEROD,SF.CODITEM,SF.DESCRIP1,CONVERT(VARCHAR(10),S.FECHAE,120) FECHA,S.MONTO,SF.PRECIO,SF.CANTIDAD,"+
				"SF.CANTIDAD * SF.PRECIO SUBTOTAL,S.MTOCOMICOB + S.MTOCOMIVTA COMISION,SF.TIPOFAC FROM "+
				"SAITEMFAC SF INNER JOIN SAFACT S ON SF.NUMEROD = S.NUMEROD "+
				"INNER JOIN SASERV SV ON SF.CODITEM = SV.CODSERV "+
				"WHERE CONVERT(VARCHAR(10),S.FECHAE,120) >= @fechaini AND CONVERT(VARCHAR(10),S.FECHAE,120) <= @fechafin "+
				"AND (S.MTOCOMICOB + S.MTOCOMIVTA) > 0.000 AND (S.TIPOFAC = 'A' OR S.TIPOFAC = 'B')";

        // Cuentas por pagar de proveedores
        private const string SqlBillsPayableSupp = "SET DATEFORMAT YMD SELECT CODPROV,NUMEROD,DOCUMENT AS DETALLE,FECHAE,FECHAV, \n"+
				"(CASE WHEN TIPOCXP='10' THEN 'FAC' WHEN TIPOCXP='20' THEN 'N/D' WHEN TIPOCXP='60' THEN 'GIR' ELSE 'CUO' END) \n"+
				"AS TIPOCXP,DATEDIFF(DAY,FECHAV,@fechae) AS DIAS,(CASE WHEN DATEDIFF(DAY,FECHAV,@fechae) <= 0 THEN \n"+
				"'GPV' WHEN DATEDIFF(DAY,FECHAV,@fechae)  BETWEEN 1 AND 30 THEN 'G130' WHEN DATEDIFF(DAY,FECHAV,@fechae) \n"+
				"BETWEEN 31 AND 60 THEN 'G3160' WHEN DATEDIFF(DAY,FECHAV,@fechae)  BETWEEN 61 AND 90 THEN 'G6190' \n"+
				"WHEN DATEDIFF(DAY,FECHAV,@fechae)  > 90 THEN 'G91+' ELSE '***' END ) AS GRUPO,SUM(SALDO) AS TOTAL FROM SAACXP WHERE \n"+
				"CODPROV = @codprov AND DATEDIFF(DD,@fechae,FECHAE)<=0  AND SALDO > 0 AND SUBSTRING(TIPOCXP,1,1) IN \n"+
				"('1','2','6','7') GROUP BY CODPROV,TIPOCXP,NUMEROD,DOCUMENT,FECHAE,FECHAV";

        // Cuentas por cobrar a clientes
        private const string SqlBillsReceivableCust = "SET DATEFORMAT YMD SELECT CODCLIE,NUMEROD,DOCUMENT AS DETALLE,FECHAE,FECHAV, (CASE WHEN TIPOCXC='10' THEN 'FAC' \n"+
        "WHEN TIPOCXC='20' THEN 'N/D' WHEN TIPOCXC='60' THEN 'GIR' ELSE 'CUO' END) AS TIPOCXC, \n" +
        "DATEDIFF(DAY,FECHAV,@fechae) AS DIAS, (CASE WHEN DATEDIFF(DAY,FECHAV,@fechae) <= 0 THEN 'GPV' \n"+
        "WHEN DATEDIFF(DAY,FECHAV,@fechae) BETWEEN 1 AND 30 THEN 'G130' \n" +
        "WHEN DATEDIFF(DAY,FECHAV,@fechae) BETWEEN 31 AND 60 THEN 'G3160' \n" +
        "WHEN DATEDIFF(DAY,FECHAV,@fechae) BETWEEN 61 AND 90 THEN 'G6190' \n" +
        "WHEN DATEDIFF(DAY,FECHAV,@fechae)>90 THEN 'G91+' ELSE '***' END) AS GRUPO, \n" +
        "SUM(SALDO) AS TOTAL FROM SAACXC WHERE CODCLIE = @codclie AND DATEDIFF(DD,@fechae,FECHAE)<=0 AND SALDO > 0 AND \n" +
        "SUBSTRING(TIPOCXC,1,1) IN('1','2','6','7') GROUP BY CODCLIE ,TIPOCXC,NUMEROD,DOCUMENT,FECHAE,FECHAV";

        #endregion Services service

        #region Total Distribution of accounts payable
        // INICIO DE DISTRIBUCION ANALITICA DE CxP
        private const string SqlTotDistAcctsPayable = "SET DATEFORMAT YMD CREATE TABLE #TABLA \n" +
			"	(Descrip varchar(60),Telef varchar(30),Clase varchar(10),CodProv varchar(15) \n" +
			"	,TipoCxP varchar(4),NumeroD varchar(15),Detalle varchar(40),FechaV datetime \n" +
			"	,Dias int,MontoPV decimal(28,3),Monto130 decimal(28,3),Monto3160 decimal(28,3) \n" +
			"	,Monto6190 decimal(28,3),Monto91 decimal(28,3),MontoV decimal(28,3),Total decimal(28,3)) " +
			"INSERT INTO #TABLA " +
			"SELECT PR.DESCRIP, PR.TELEF, PR.CLASE,t.* " +
			"FROM SAPROV AS PR, " +
			"	(select TR.CODPROV, " +
			"	(CASE WHEN TR.TipoCxP='10' THEN 'FAC' ELSE CASE WHEN TR.TipoCxP='30' THEN 'N/C' ELSE " +
			"	CASE WHEN TR.TipoCxP='60' THEN 'GIR' ELSE 'CUO' END END END) as TIPOCxP, " +
			"	TR.NUMEROD, TR.DOCUMENT as DETALLE, TR.FECHAV, DATEDIFF(DAY ,TR.FechaV,@fechae) as DIAS, " +
			"	-- CAMPOS CALCULADOS \n" +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) <= 0 THEN TR.Saldo ELSE 0 END)) AS MONTOPV, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 1 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= " +
			"		30 THEN TR.Saldo ELSE 0 END)) AS MONTO130, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 31 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= " +
			"		60 THEN TR.Saldo ELSE 0 END)) AS MONTO3160, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 61 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= " +
			"		90 THEN TR.Saldo ELSE 0 END)) AS MONTO6190, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 91 THEN TR.Saldo ELSE 0 END)) AS MONTO91, " +
			"	SUM((CASE WHEN DATEDIFF(day ,TR.FechaV,@fechae) >= 1 THEN TR.Saldo ELSE 0 END)) AS MONTOV, " +
			"	SUM(TR.Saldo) AS TOTAL " +
			"	FROM SAACXP AS TR " +
			"	WHERE TR.Saldo > 0 and DATEDIFF(dd,@fechae,TR.FechaE)<=0 AND (TR.Document Not Like 'REVERSO RETENCION I.V.A%') and " +
			"	SUBSTRING(TR.TipoCxP,1,1) in ('1','3','6','7') " +
			"	GROUP BY TR.TipoCxP,TR.NumeroD, TR.Document, TR.FechaV,TR.CodProv) as T " +
			"WHERE T.CodProv=PR.CodProv " +
			"ORDER BY PR.CodProv, T.FechaV, T.NumeroD " +
			"CREATE TABLE #TABLASUPER " +
			"	(MontoPV decimal(28,3),Monto130 decimal(28,3),Monto3160 decimal(28,3),Monto6190 decimal(28,3) " +
			"	,Monto91 decimal(28,3),MontoV decimal(28,3)) " +
			"INSERT INTO #TABLASUPER " +
			"SELECT SUM(MontoPV) MontoPorVencer,SUM(Monto130) Monto130,SUM(Monto3160) Monto3160,SUM(Monto6190) Monto6190 " +
			"	,SUM(Monto91) Monto91,SUM(MontoV) MontoVencido " +
			"	FROM #TABLA " +
			"	GROUP BY CodProv,Descrip " +
			"SELECT SUM(MontoPV) MONTOPORVENCER,SUM(Monto130) MONTO130,SUM(Monto3160) MONTO3160,SUM(Monto6190) MONTO6190 " +
			"	,SUM(Monto91) MONTO91,SUM(MontoV) MONTOVENCIDO " +
			"FROM #TABLASUPER " +
			"drop table #tabla " +
			"drop table #tablasuper";

        private const string SqlTotDistAcctsPayableD = "SET DATEFORMAT YMD " +
			"CREATE TABLE #TABLA " +
			"	(DESCRIP VARCHAR(60),TELEF VARCHAR(30),CLASE VARCHAR(10),CODPROV VARCHAR(15),TIPOCXP VARCHAR(4) " +
			"	,NUMEROD VARCHAR(15),DETALLE VARCHAR(40),FECHAV DATETIME,DIAS INT,MONTOPV DECIMAL(28,3), " +
			"	MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3),MONTO91 DECIMAL(28,3) " +
			"	,MONTOV DECIMAL(28,3),TOTAL DECIMAL(28,3)) " +
			"INSERT INTO #TABLA " +
			"SELECT PR.DESCRIP, PR.TELEF, PR.CLASE,t.* " +
			"FROM SAPROV AS PR, " +
			"	(select TR.CODPROV, " +
			"	(CASE WHEN TR.TipoCxP='10' THEN 'FAC' ELSE CASE WHEN TR.TipoCxP='30' THEN 'N/C' ELSE " +
			"	CASE WHEN TR.TipoCxP='60' THEN 'GIR' ELSE 'CUO' END END END) as TIPOCxP, " +
			"	TR.NUMEROD, TR.DOCUMENT as DETALLE, TR.FECHAV, DATEDIFF(DAY ,TR.FechaV,@fechae) as DIAS, " +
			"	-- CAMPOS CALCULADOS \n" +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) <= 0 THEN TR.Saldo ELSE 0 END)) AS MONTOPV, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 1 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= 30 THEN TR.Saldo ELSE 0 END)) AS MONTO130, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 31 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= 60 THEN TR.Saldo ELSE 0 END)) AS MONTO3160, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 61 AND DATEDIFF(DAY ,TR.FechaV,@fechae) <= 90 THEN TR.Saldo ELSE 0 END)) AS MONTO6190, " +
			"	SUM((CASE WHEN DATEDIFF(DAY ,TR.FechaV,@fechae) >= 91 THEN TR.Saldo ELSE 0 END)) AS MONTO91, " +
			"	SUM((CASE WHEN DATEDIFF(day ,TR.FechaV,@fechae) >= 1 THEN TR.Saldo ELSE 0 END)) AS MONTOV, " +
			"	SUM(TR.Saldo) AS TOTAL " +
			"	FROM SAACXP AS TR " +
			"	WHERE TR.Saldo > 0 and DATEDIFF(dd,@fechae,TR.FechaE)<=0 AND (TR.Document Not Like 'REVERSO RETENCION I.V.A%') and " +
			"	SUBSTRING(TR.TipoCxP,1,1) in ('1','3','6','7') " +
			"	GROUP BY TR.TipoCxP,TR.NumeroD, TR.Document, TR.FechaV,TR.CodProv) as T " +
			"WHERE T.CodProv=PR.CodProv " +
			"ORDER BY PR.CodProv, T.FechaV, T.NumeroD " +
			"CREATE TABLE #TABLASUPER " +
			"	(MONTOPV DECIMAL(28,3),MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3) " +
			"	,MONTO91 DECIMAL(28,3),MONTOV DECIMAL(28,3)) INSERT INTO #TABLASUPER " +
			"	SELECT SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160 " +
			"	,SUM(MONTO6190) MONTO6190,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO " +
			"	FROM #TABLA " +
			"	GROUP BY CODPROV,DESCRIP " +
			"SELECT CODPROV,DESCRIP ,SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160 " +
			"	,SUM(MONTO6190) MONTO6190,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO " +
			"FROM #TABLA " +
			"GROUP BY CODPROV,DESCRIP " +
			"DROP TABLE #TABLA " +
			"DROP TABLE #TABLASUPER ";
        //FIN DE DISTRIBUCION ANALITICA DE CxP
        #endregion Total Distribution of accounts payable

        #region Total Distribution of accounts receivable
        // INICIO DISTRIBUCION ANALITICA DE CxC
        private const string SqlTotDistAcctsReceivable = "SET DATEFORMAT YMD " +
			"CREATE TABLE #TABLA " +
			"	(DESCRIP VARCHAR(60),TELEF VARCHAR(30),CLASE VARCHAR(10),CODCLIE VARCHAR(15),NUMEROD VARCHAR(15), " +
			"	DETALLE VARCHAR(40),FECHAE DATETIME,FECHAV DATETIME,DIAS INT,TOTAL DECIMAL(28,3),TIPOCXC VARCHAR(4) " +
			"	,MONTOPV DECIMAL(28,3),MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3) " +
			"	,MONTO91 DECIMAL(28,3),MONTOV DECIMAL(28,3)) " +
			"INSERT INTO #TABLA " +
			"SELECT  PR.DESCRIP, PR.TELEF, PR.CLASE,T.* " +
			"FROM SACLIE AS PR, " +
			"	(SELECT TR.CODCLIE, TR.NUMEROD, TR.DOCUMENT AS DETALLE,TR.FECHAE, TR.FECHAV, " +
			"		DATEDIFF(DAY ,TR.FECHAV,@fechae) AS DIAS, " +
			"		SUM(TR.SALDO) AS TOTAL,(CASE WHEN TR.TIPOCXC='10' THEN 'FAC' " +
			"		WHEN TR.TIPOCXC='20' THEN 'N/D' WHEN TR.TIPOCXC='60' THEN 'GIR' ELSE 'CUO' " +
			"		END) AS TIPOCXC, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 0 THEN TR.SALDO ELSE 0 END)) AS MONTOPV, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 1 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 30 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 31 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 60 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 61 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 90 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV " +
			"	FROM SAACXC TR " +
			"	WHERE DATEDIFF(DD,@fechae,TR.FECHAE)<=0 AND TR.SALDO > 0 AND SUBSTRING(TR.TIPOCXC,1,1) IN('1','2','6','7') " +
			"	GROUP BY TR.CODCLIE ,TR.TIPOCXC,TR.NUMEROD, TR.DOCUMENT,TR.FECHAE, TR.FECHAV) AS T " +
			"WHERE T.CODCLIE=PR.CODCLIE " +
			"ORDER BY T.CODCLIE,T.FECHAV,T.NUMEROD " +
			"CREATE TABLE #TABLASUPER " +
			"	(MONTOPV DECIMAL(28,3),MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3) " +
			"	,MONTO91 DECIMAL(28,3),MONTOV DECIMAL(28,3))\n" +
			"INSERT INTO #TABLASUPER " +
			"	SELECT SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160,	SUM(MONTO6190) MONTO6190,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO " +
			"	FROM #TABLA\n" +
			"	GROUP BY CODCLIE,DESCRIP\n" +
			"SELECT SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160,SUM(MONTO6190) MONTO6190 " +
			"	,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO\n" +
			"FROM #TABLASUPER\n" +
			"DROP TABLE #TABLA\n" +
			"DROP TABLE #TABLASUPER";

        private const string SqlTotDistAcctsReceivableD = "SET DATEFORMAT YMD " +
			"CREATE TABLE #TABLA " +
			"	(DESCRIP VARCHAR(60),TELEF VARCHAR(30),CLASE VARCHAR(10),CODCLIE VARCHAR(15),NUMEROD VARCHAR(15), " +
			"	DETALLE VARCHAR(40),FECHAE DATETIME,FECHAV DATETIME,DIAS INT,TOTAL DECIMAL(28,3),TIPOCXC VARCHAR(4) " +
			"	,MONTOPV DECIMAL(28,3),MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3) " +
			"	,MONTO91 DECIMAL(28,3),MONTOV DECIMAL(28,3)) " +
			"INSERT INTO #TABLA " +
			"SELECT  PR.DESCRIP, PR.TELEF, PR.CLASE,T.* " +
			"FROM SACLIE AS PR, " +
			"	(SELECT TR.CODCLIE, TR.NUMEROD, TR.DOCUMENT AS DETALLE,TR.FECHAE, TR.FECHAV, " +
			"		DATEDIFF(DAY ,TR.FECHAV,@fechae) AS DIAS, " +
			"		SUM(TR.SALDO) AS TOTAL,(CASE WHEN TR.TIPOCXC='10' THEN 'FAC' " +
			"		WHEN TR.TIPOCXC='20' THEN 'N/D' WHEN TR.TIPOCXC='60' THEN 'GIR' ELSE 'CUO' " +
			"		END) AS TIPOCXC, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 0 THEN TR.SALDO ELSE 0 END)) AS MONTOPV, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 1 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 30 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO130, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 31 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 60 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO3160, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 61 AND DATEDIFF(DAY ,TR.FECHAV,@fechae) <= 90 " +
			"		THEN TR.SALDO ELSE 0 END)) AS MONTO6190, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 91 THEN TR.SALDO ELSE 0 END)) AS MONTO91, " +
			"		SUM((CASE WHEN DATEDIFF(DAY ,TR.FECHAV,@fechae) >= 1 THEN TR.SALDO ELSE 0 END)) AS MONTOV " +
			"	FROM SAACXC TR " +
			"	WHERE DATEDIFF(DD,@fechae,TR.FECHAE)<=0 AND TR.SALDO > 0 AND SUBSTRING(TR.TIPOCXC,1,1) IN('1','2','6','7') " +
			"	GROUP BY TR.CODCLIE ,TR.TIPOCXC,TR.NUMEROD, TR.DOCUMENT,TR.FECHAE, TR.FECHAV) AS T " +
			"WHERE T.CODCLIE=PR.CODCLIE " +
			"ORDER BY T.CODCLIE,T.FECHAV,T.NUMEROD " +
			"CREATE TABLE #TABLASUPER " +
			"	(MONTOPV DECIMAL(28,3),MONTO130 DECIMAL(28,3),MONTO3160 DECIMAL(28,3),MONTO6190 DECIMAL(28,3) " +
			"	,MONTO91 DECIMAL(28,3),MONTOV DECIMAL(28,3))\n" +
			"INSERT INTO #TABLASUPER " +
			"	SELECT SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160,	SUM(MONTO6190) MONTO6190,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO " +
			"	FROM #TABLA\n" +
			"	GROUP BY CODCLIE,DESCRIP\n" +
			"SELECT CODCLIE,DESCRIP,SUM(MONTOPV) MONTOPORVENCER,SUM(MONTO130) MONTO130,SUM(MONTO3160) MONTO3160 " +
			"	,SUM(MONTO6190) MONTO6190,SUM(MONTO91) MONTO91,SUM(MONTOV) MONTOVENCIDO " +
			"FROM #TABLA " +
			"GROUP BY CODCLIE,DESCRIP\n" +
			"DROP TABLE #TABLA\n" +
			"DROP TABLE #TABLASUPER";

        // FIN DISTRIBUCION ANALITICA DE CxC
        #endregion Total Distribution of accounts receivable
        #endregion CommissionsSale

        #region BankBalances

        private const string SqlBalanceBanks = "SET DATEFORMAT YMD SELECT \n" +
			"	ISNULL((SELECT SUM(SALDOACT) FROM SBBANC),0) SALDOS,\n" +
			"	ISNULL(ABS((SELECT SUM(SD.MONTO) FROM SBDIFE SD WHERE (SD.MONTO < 0) AND (SD.FECHALIB >= @fecha ))),0) DEBITOS,\n" +
			"	ISNULL((SELECT SUM(SD.MONTO) FROM SBDIFE SD WHERE (SD.MONTO >= 0) AND (SD.FECHALIB >= @fecha )),0) CREDITOS";

        private const string SqlExplorationBanks = "SET DATEFORMAT YMD SELECT DESCRIPCION,DOCUMENTO,CONVERT(VARCHAR(10),FECHALIB,120) AS FECLIB,CDCD,TIPOOPE,[TIPOPGO],[DESCPGO],[DCTOPGO],[MONTO] " +
			"FROM SBDIFE WHERE CODBANC = @codbanco AND FECHALIB >= @fecha ORDER BY FECHALIB";

        /// <summary>
        /// Sums the current balances of SBBANC rows whose TDC is 0, 1, 2 or 3, returning 0 when
        /// none exist.
        /// </summary>
        private const string SqlCashBanks = "SELECT ISNULL((SUM(SALDOACT)),0) AS EFECTIVOBANCOS FROM SBBANC WHERE (TDC=0 OR TDC=1 OR TDC=2 OR TDC=3)";

        private const string SqlBalanceDBanks = "SET DATEFORMAT YMD SELECT CODBANC,DESCRIPCION,TDC,SALDOACT, \n" +
			"	ISNULL( ABS((SELECT SUM(SD.MONTO) FROM SBDIFE SD WHERE SB.CODBANC=SD.CODBANC AND (SD.MONTO < 0) \n" +
			"	AND (SD.FECHALIB >= @fechalib ))),0) AS DEBITOS_DIF, \n" +
			"	ISNULL((SELECT SUM(SD.MONTO) FROM SBDIFE SD WHERE SB.CODBANC=SD.CODBANC AND (SD.MONTO >= 0) \n" +
			"	AND (SD.FECHALIB >= @fechalib )),0) AS CREDITOS_DIF, \n" +
			"	SALDOACT -  ISNULL((SELECT SUM(SD.MONTO) FROM SBDIFE SD WHERE SB.CODBANC=SD.CODBANC AND \n" +
			"	(SD.FECHALIB >= @fechalib )),0) AS DISPONIBLE,SALDOC1 FROM SBBANC AS SB WHERE MONEDA=@moneda ORDER BY TDC, CODBANC";

        #endregion BankBalances

        #region NotesCreditAndDebit

        /// <summary>
        /// Returns one row with the summed MONTONETO of customer notes marked AFECTAVTA = 1 in the
        /// range. Types starting with '2' go to NOTASDEB and those starting with '3' to NOTASCRE,
        /// each 0.00 when absent. FECHAE is compared directly with the parameters, so any time part
        /// on FECHAE takes part in the comparison.
        /// </summary>
        private const string SqlDebitCreditNotes = "SET DATEFORMAT YMD SELECT \n" +
			"	ISNULL((SELECT SUM(SC.MONTONETO) \n" +
			"		FROM SAACXC SC INNER JOIN SACLIE CL ON CL.CODCLIE=SC.CODCLIE \n" +
			"		WHERE SC.FECHAE>=@fechaini AND SC.FECHAE<=@fechafin \n" +
			"		AND SC.AFECTAVTA=1 AND SC.TIPOCXC LIKE '2%'),0.00) AS NOTASDEB, \n" +
			"	ISNULL((SELECT SUM(SC.MONTONETO) \n" +
			"		FROM SAACXC SC INNER JOIN SACLIE CL ON CL.CODCLIE=SC.CODCLIE \n" +
			"		WHERE SC.FECHAE>=@fechaini AND SC.FECHAE<=@fechafin \n" +
			"		AND SC.AFECTAVTA=1 AND SC.TIPOCXC LIKE '3%'),0.00)  AS NOTASCRE";

        /// <summary>
        /// Returns the detail rows behind NOTASDEB: notes of type '2%' with AFECTAVTA = 1. Gross
        /// MONTO and MONTONETO are shown side by side, with the date as text.
        /// </summary>
        private const string SqlDebitNotesD = "SET DATEFORMAT YMD SELECT SC.CODCLIE,SC.DOCUMENT,SC.ESLIBROI,CONVERT(VARCHAR(10),SC.FECHAE,120) FECHA,SC.NUMEROD \n" +
			"	,SC.TIPOCXC,SC.AFECTAVTA,SC.MONTO,SC.MONTONETO FROM SAACXC SC INNER JOIN SACLIE CL ON CL.CODCLIE=SC.CODCLIE WHERE SC.FECHAE>=@fechaini AND SC.FECHAE<=@fechafin AND SC.AFECTAVTA=1 AND SC.TIPOCXC LIKE '2%'";

        /// <summary>
        /// Returns the detail rows behind NOTASCRE, with the same columns and filters as
        /// SqlDebitNotesD but for types starting with '3'.
        /// </summary>
        private const string SqlCreditNotesD = "SET DATEFORMAT YMD SELECT SC.CODCLIE,SC.DOCUMENT,SC.ESLIBROI,CONVERT(VARCHAR(10),SC.FECHAE,120) FECHA,SC.NUMEROD \n" +
			"	,SC.TIPOCXC,SC.AFECTAVTA,SC.MONTO,SC.MONTONETO FROM SAACXC SC INNER JOIN SACLIE CL ON CL.CODCLIE=SC.CODCLIE WHERE SC.FECHAE>=@fechaini AND SC.FECHAE<=@fechafin AND SC.AFECTAVTA=1 AND SC.TIPOCXC LIKE '3%'";

        #endregion NotesCreditAndDebit

        #region Accounts receivable

        /// <summary>
        /// Returns the undated total of positive customer balances of type '10', any type starting
        /// with '2', or '70'. The nested ISNULL yields 0.00 when nothing is open.
        /// </summary>
        private const string SqlAcctsReceivable = "SELECT ISNULL((SELECT ISNULL(SUM(CC.SALDO),0.00) " +
            "FROM SAACXC CC INNER JOIN SACLIE CL " +
            "ON CL.CODCLIE=CC.CODCLIE WHERE (CC.TIPOCXC='10' OR CC.TIPOCXC LIKE '2%' OR CC.TIPOCXC='70') " +
            "AND CC.SALDO > 0),0.00) AS TCTASXCOBRAR";

        private const string SqlTotAcctReceivable = "SET DATEFORMAT YMD SELECT ISNULL((SELECT ISNULL(SUM(CC.SALDO),0.00) " +
            "FROM SAACXC CC INNER JOIN SACLIE CL " +
            "ON CL.CODCLIE=CC.CODCLIE WHERE CC.FECHAV<= @fecha AND " +
			" (CC.TIPOCXC='10' OR CC.TIPOCXC LIKE '2%' OR CC.TIPOCXC='70') \n" +
			"AND CC.SALDO > 0),0.00) AS CTASXCOBRAR";

        /// <summary>
        /// Returns the per-document rows of SqlTotAcctReceivable, ordered by due date and then
        /// customer name, with the due date as 'yyyy-mm-dd' text.
        /// </summary>
        private const string SqlTotAcctReceivableD = "SET DATEFORMAT YMD SELECT CC.CODCLIE,CL.DESCRIP,CC.NUMEROD DOCUMENTO,SUBSTRING(CONVERT(VARCHAR,CC.FECHAV,120),1,10) FECHAVENC, \n" +
			"	CC.MONTO,CC.SALDO FROM SAACXC CC INNER JOIN SACLIE CL ON CL.CODCLIE=CC.CODCLIE WHERE CC.FECHAV<=@fecha AND (CC.TIPOCXC='10' OR CC.TIPOCXC LIKE '2%' OR CC.TIPOCXC='70') AND CC.SALDO > 0 ORDER BY FECHAV,DESCRIP";
        #endregion Accounts receivable

        #region AccountingFixtures

        #region Purchases IVA

        private const string SqlPurchasesIVA = "SET DATEFORMAT YMD SELECT NUMEROD ORDEN,DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),FECHAE,120) FECHA,SIGNO,MONTO, \n" +
                "	MTOTAX * SIGNO IVA FROM SACOMP WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOCOM='H' OR TIPOCOM='I') ORDER BY FECHAE,NUMEROD ";
        #endregion Purchases IVA

        #region Sales IVA

        /// <summary>
        /// Lists A and B invoices in the range with tax above zero. MONTO and IVA are returned
        /// without SIGNO.
        /// </summary>
        private const string SqlSalesIVA = "SET DATEFORMAT YMD SELECT NUMEROD FACTURA,CODCLIE,DESCRIP,CONVERT(VARCHAR(10),FECHAE,120) FECHA,MONTO,MTOTAX IVA FROM SAFACT " +
            "WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOFAC='A' OR TIPOFAC='B') AND MTOTAX > 0.00";
        #endregion Sales IVA

        #region Withholding IVA

    #region Withholding IVA Receivable
        /// <summary>
        /// Lists customer documents flagged ESLIBROI = 1 with a VAT retention above zero in the
        /// range. Rows are sorted by the 'yyyy-mm-dd' date text, which matches chronological order,
        /// and then by document.
        /// </summary>
        private const string SqlWithholdingIVAReceivableD = "SET DATEFORMAT YMD SELECT SF.DOCUMENT DOCUMENTO,CL.DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),SF.FECHAE,120) FECHA,SF.RETENIVA RETENCION FROM SAACXC AS SF INNER JOIN SACLIE CL ON CL.CODCLIE=SF.CODCLIE \n" +
                "WHERE SF.ESLIBROI = 1 AND SF.FECHAE>=@fechaini AND SF.FECHAE<=@fechafin AND SF.RETENIVA > 0.00  ORDER BY FECHA,DOCUMENTO";
    #endregion Withholding IVA Receivable

    #region  Withholding IVA Sales
        /// <summary>
        /// Combines invoice retentions from SAFACT with ESLIBROI = 1 retentions from SAACXC into
        /// one list. UNION removes rows that are identical in all four columns. The final ORDER BY
        /// sorts the combined set.
        /// </summary>
        private const string SqlWithholdingIVASalesD = "SET DATEFORMAT YMD SELECT NUMEROD DOCUMENTO,DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),FECHAE,120) FECHA,RETENIVA RETENCION FROM SAFACT " +
                "WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOFAC='A' OR TIPOFAC='B') AND RETENIVA > 0.00 UNION " +
                "SELECT SF.DOCUMENT DOCUMENTO,CL.DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),SF.FECHAE,120)  FECHA, \n" +
				"SF.RETENIVA RETENCION FROM SAACXC AS SF INNER JOIN SACLIE CL ON CL.CODCLIE=SF.CODCLIE WHERE SF.ESLIBROI = 1 \n" +
				"AND SF.FECHAE>=@fechaini AND SF.FECHAE<=@fechafin AND SF.RETENIVA > 0.00 ORDER BY FECHA,DOCUMENTO";
    #endregion Withholding IVA Sales

    #region Withholding IVA Purchases
        public const string SqlWithholdingIVAPurchasesD =
                "SET DATEFORMAT YMD SELECT NUMEROD ORDEN,DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),FECHAE,120) FECHA,SIGNO,MONTO, \n" +
			"	RETENIVA* SIGNO RETENCION FROM SACOMP WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOCOM='H' OR TIPOCOM='I')";
    #endregion Withholding IVA Purchases

    #region Withholding IVA Total

        private const string SqlWithholdingIVA = "SET DATEFORMAT YMD \n" +
            "DECLARE @ivaventa DECIMAL(28,2),@ivacompra DECIMAL(28,2),@varivaret DECIMAL(28,2),@varivacxp DECIMAL(28,2), \n" +
            "	@varsigno INT,@ivaventav DECIMAL(28,2), @vartipocxp VARCHAR(3), @retivaventa DECIMAL(28,2), \n" +
            "	@retivacompra DECIMAL(28,2) \n" +
			"-- CALCULA IVA COMPRA Y RETENCION DE IVA \n" +
			"SELECT\t@ivacompra = ISNULL(SUM(SIGNO*MTOTAX),0.00),@retivacompra = ISNULL(SUM(SIGNO*RETENIVA),0.00) " +
			"FROM SACOMP WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOCOM='H' OR TIPOCOM='I') \n" +
			"-- CURSOR DE CUENTAS X PAGAR \n" +
			"DECLARE CXP_IVA CURSOR FOR \n" +
			"SELECT SF.TIPOCXP,SF.MTOTAX,SF.RETENIVA FROM SAACXP AS SF INNER JOIN SAPROV PR ON PR.CODPROV=SF.CODPROV WHERE SF.ESLIBROI=1 " +
			"AND SF.FECHAE>=@fechaini AND SF.FECHAE<=@fechafin \n" +
			"OPEN CXP_IVA \n" +
			"FETCH NEXT FROM CXP_IVA \n" +
			"INTO @vartipocxp, @varivacxp, @varivaret \n" +
			"WHILE @@FETCH_STATUS = 0 \n" +
			"BEGIN \n" +
			"	SET @varsigno = 1 \n" +
			"	IF SUBSTRING(@vartipocxp,1,1) = '2' \n" +
			"	SET @varsigno = -1 \n" +
			"	SET @varivacxp = @varivacxp*@varsigno \n" +
			"	SET @varivaret = @varivaret*@varsigno \n" +
			"	SET @IVACOMPRA = @ivacompra + @varivacxp \n" +
			"	SET @retivacompra = @retivacompra + @varivaret \n" +
			"	FETCH NEXT FROM CXP_IVA \n" +
			"	INTO @vartipocxp, @varivacxp, @varivaret \n" +
			"END \n" +
			"CLOSE CXP_IVA \n" +
			"DEALLOCATE CXP_IVA \n" +
			"-- CALCULA IVAVENTA Y SU RETENCION \n" +
			"SELECT @ivaventa = ISNULL(SUM(SIGNO*MTOTAX),0.00),@retivaventa = ISNULL(SUM(SIGNO*RETENIVA),0.00) " +
				"FROM SAFACT WHERE FECHAE>=@fechaini " +
				"AND FECHAE<=@fechafin AND (TIPOFAC='A' OR TIPOFAC='B') \n" +
			"SET @ivaventav = @ivaventa \n" +
			"-- CURSOR DE CXC \n" +
			"DECLARE CXP_IVA CURSOR FOR \n" +
			"SELECT  SF.TIPOCXC, SF.MTOTAX, SF.RETENIVA FROM SAACXC AS SF INNER JOIN SACLIE CL ON CL.CODCLIE=SF.CODCLIE " +
			"WHERE SF.ESLIBROI = 1 AND SF.FECHAE>=@fechaini AND SF.FECHAE<=@fechafin \n" +
			"OPEN CXP_IVA \n" +
			"FETCH NEXT FROM CXP_IVA \n" +
			"INTO @vartipocxp, @varivacxp, @varivaret \n" +
			"WHILE @@FETCH_STATUS = 0 \n" +
			"BEGIN \n" +
			"	SET @varsigno = 1 \n" +
			"	IF SUBSTRING(@vartipocxp,1,1) = '3' \n" +
			"	SET @varsigno = -1 \n" +
			"	SET @varivacxp = @varivacxp*@varsigno \n" +
			"	SET @varivaret = @varivaret*@varsigno \n" +
			"	SET @ivaventa = @ivaventa + @varivacxp \n" +
			"	SET @retivaventa = @retivaventa + @varivaret \n" +
			"	FETCH NEXT FROM CXP_IVA \n" +
			"	INTO @vartipocxp, @varivacxp, @varivaret \n" +
			"END \n" +
			"CLOSE CXP_IVA \n" +
			"DEALLOCATE CXP_IVA \n" +
			"-- PRESENTACION \n" +
			"SELECT\tISNULL(@IVAVENTA,0.00) AS IVAVENTA,ISNULL(@retivaventa,0.00)AS RETIVAVENTA, \n" +
			"	ISNULL(@ivaventav,0.00) AS IVAVENTAV,ISNULL(@ivacompra,0.00) AS IVACOMPRA, \n" +
			"	ISNULL(@retivacompra,0.00) AS RETIVACOMPRA";

    #endregion Withholding IVA Total
    #endregion Withholding IVA

        #region InventoryFixtures

        /// <summary>
        /// Computes two inventory totals. Each row's value is quantity times cost, taken from
        /// SAPROD when DESLOTE is 0 and from the joined SALOTE lot when it is 1. For packaged items
        /// with a nonzero CANTEMPAQ, loose units add their cost divided by CANTEMPAQ: 10 packs, 6
        /// units, pack size 12 and cost 24 give 240 + 12 = 252. INVEENSER is value*ESENSER and
        /// INVEACTUAL is value - value*ESENSER, because * binds before -. Other DESLOTE or
        /// ESEMPAQUE values yield NULL, which SUM skips.
        /// </summary>
        private const string SqlInventoryFixtures = "SELECT \n" +
        "(CASE P.DESLOTE \n" +
			"	WHEN 0 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)*P.ESENSER \n" +

			"	WHEN 1 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)*P.ESENSER \n" +
			"END)  AS INVEENSER, \n" +

			"(CASE P.DESLOTE \n" +
			"	WHEN 0 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)- \n" +
			"				(CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)*P.ESENSER \n" +

			"	WHEN 1 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)- \n" +
			"				(CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)*P.ESENSER \n" +
			"END) AS INVEACTUAL \n" +
			"INTO #SAPROD \n" +
			"FROM SAPROD AS P INNER JOIN SAINSTA AS I ON I.CODINST=P.CODINST \n" +
			"	LEFT OUTER JOIN SALOTE AS L ON L.CODPROD=P.CODPROD \n" +
			"SELECT ISNULL(SUM(INVEENSER),0.00) AS INVEENSER,ISNULL(SUM(INVEACTUAL),0.00) AS INVEACTUAL \n" +
			"FROM #SAPROD \n" +
			"DROP TABLE #SAPROD";

        private const string SqlInventoryFixturesD = "SELECT P.CODPROD,P.DESCRIP, \n" +
			"(CASE P.DESLOTE \n" +
			"	WHEN 0 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)*P.ESENSER \n" +

			"	WHEN 1 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)*P.ESENSER \n" +
			"END)  AS INVEENSER, \n" +

			"(CASE P.DESLOTE \n" +
			"	WHEN 0 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)- \n" +
			"				(CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN P.EXISTEN*P.COSTPRO+(P.EXUNIDAD*P.COSTPRO)/P.CANTEMPAQ \n" +
			"									ELSE P.EXISTEN*P.COSTPRO \n" +
			"								END) \n" +
			"					WHEN 0 THEN P.EXISTEN*P.COSTPRO \n" +
			"				END)*P.ESENSER \n" +

			"	WHEN 1 THEN (CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)- \n" +
			"				(CASE P.ESEMPAQUE \n" +
			"					WHEN 1 THEN (CASE \n" +
			"									WHEN P.CANTEMPAQ <> 0 THEN L.CANTIDAD*L.COSTO+(L.CANTIDADU*L.COSTO)/P.CANTEMPAQ \n" +
			"									ELSE L.CANTIDAD*L.COSTO \n" +
			"								END) \n" +
			"					WHEN 0 THEN L.CANTIDAD*L.COSTO \n" +
			"				END)*P.ESENSER \n" +
			"END) AS INVEACTUAL \n" +
			"INTO #SAPROD \n" +
			"FROM SAPROD AS P INNER JOIN SAINSTA AS I ON I.CODINST=P.CODINST \n" +
			"	LEFT OUTER JOIN SALOTE AS L ON L.CODPROD=P.CODPROD \n" +
			"IF @tipo = 0 \n" +
			"	SELECT * \n" +
			"	FROM (SELECT ROW_NUMBER() OVER (ORDER BY CODPROD) AS FILA,CODPROD,DESCRIP,CONVERT(NUMERIC(28,2),ISNULL(INVEACTUAL,0.00)) AS INVEACTUAL \n" +
			"		FROM #SAPROD \n" +
			"		WHERE INVEACTUAL > 0.00) AS R \n" +
			"	WHERE FILA > ((@page * @pagesize)-@pagesize) AND FILA <= (@page * @pagesize) \n" +
			"	ORDER BY R.DESCRIP,R.CODPROD \n" +
			"IF @tipo = 1 \n" +
			"	SELECT * \n" +
			"	FROM (SELECT ROW_NUMBER() OVER (ORDER BY CODPROD) AS FILA,CODPROD,DESCRIP,CONVERT(NUMERIC(28,2),ISNULL(INVEENSER,0.00)) AS INVEENSER \n" +
			"		FROM #SAPROD \n" +
			"		WHERE INVEENSER > 0.00) AS R \n " +
			"	WHERE FILA > ((@page * @pagesize)-@pagesize) AND FILA <= (@page * @pagesize) \n" +
			"	ORDER BY R.DESCRIP,R.CODPROD \n" +
			"DROP TABLE #SAPROD";

        /// <summary>
        /// Lists SAOPEI operations of type 'P' in the range, one row per document ordered by date
        /// and number. ISNULL turns a missing operation code into an empty string and a missing
        /// amount into 0.00.
        /// </summary>
        private const string SqlDischargeInventoryD = "SET DATEFORMAT YMD SELECT NUMEROD DOCUMENTO,CONVERT(VARCHAR(10),FECHAE,120) FECHA,USOMAT USO,ISNULL(CODOPER,'') OPERACION \n" +
			"	,ISNULL(MONTO,0.00) AS DESCARGOS FROM SAOPEI WHERE FECHAE>=@fechaini AND FECHAE<=@fechafin AND (TIPOOPI='P') ORDER BY FECHAE,DOCUMENTO";

        #endregion InventoryFixtures

        #endregion AccountingFixtures

    #endregion Accounting

    #region ManagementReport

        private const string SqlManagementSummary = "IF NOT EXISTS(SELECT 1 FROM SYSOBJECTS WHERE TYPE = 'U' AND NAME =  'MANAGEMENTREPORT') " +
            "BEGIN " +
            "CREATE TABLE [DBO].[MANAGEMENTREPORT] \n" +
            "	([SDATE] DATE DEFAULT GETDATE() NOT NULL," +
			"	[REPORTDATE] DATETIME DEFAULT GETDATE() NOT NULL," +
			"	[CREDITSALES] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[CASHSALES] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SALES] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[PRODUCTSSOLDCOST] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[GROSSPROFIT] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[DISCLAIMERS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[MONTHCOST] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[COMMISSIONS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SELLERSFEES] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SELLERSFEES2] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[PROFITLOSSAPPROX] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[CUSTOMERCREDNOTE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[CUSTOMERDEBITNOTE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[PROFITLOSSAPPROXP] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SALESTAX] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SALESTAX2] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[CURRENTINVENTORY] DECIMAL(28,4) DEFAULT 0 NOT NULL," +
			"	[INVENTORYFIXTURES] DECIMAL(28,4) DEFAULT 0 NOT NULL," +
			"	[ACCOUNTSRECEIVABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[TACCOUNTSRECEIVABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[BILLSRECEIVABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[TBILLSRECEIVABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[DEFERREDDEBITS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[DEFERREDCREDITS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[CASHBANKS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[ADVANCESCUSTOMER] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[ACCOUNTSPAYABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[TACCOUNTSPAYABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[PAYBILLS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[TPAYBILLS] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[COMMISSIONSPAYABLE] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[ADVANCESPROVIDER] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[DEDUCTIONSPERIOD] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[PERCEIVEIVA] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SHOPPINGIVA] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[SHOWIVA] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	[DEDUCTIONSIVAPROVIDER] DECIMAL(28, 4) DEFAULT 0 NOT NULL," +
			"	CONSTRAINT [MANAGEMENTREPORT_PK] PRIMARY KEY CLUSTERED([SDATE]))" +
			"ON [PRIMARY]\n" +
			"END\n" +
			"SELECT * FROM MANAGEMENTREPORT WHERE SDATE = @fecha";

        /// <summary>
        /// Sums product sales (quantity times price times invoice SIGNO) over non-service lines of
        /// A and B invoices in the range. Lines are matched on both NUMEROD and TIPOFAC. There is
        /// no ISNULL, so a period without lines returns MONTO as null.
        /// </summary>
        private const string SqlSalesProd = "SET DATEFORMAT YMD SELECT SUM(SF.CANTIDAD * SF.PRECIO * S.SIGNO ) MONTO FROM SAFACT S, SAITEMFAC SF " +
                                                "WHERE SF.ESSERV = 0 AND (S.NUMEROD = SF.NUMEROD AND S.TIPOFAC = SF.TIPOFAC) AND (SF.TIPOFAC = 'A' OR SF.TIPOFAC = 'B') " +
                                                "	AND S.FECHAE>=@fechaini AND S.FECHAE<=@fechafin";
        /// <summary>
        /// Sums service sales in the range from lines with ESSERV = 1 whose item is in SASERV,
        /// using the line's own SIGNO. Only invoices whose NUMEROR is null or empty count, and the
        /// result is 0.00 when nothing matches.
        /// </summary>
        private const string SqlSalesServ = "SET DATEFORMAT YMD SELECT ISNULL(SUM(SF.CANTIDAD * SF.PRECIO * SF.SIGNO),0.00) MONTOSERVICIOS FROM SAFACT S,SAITEMFAC SF," +
                                                "SASERV SS WHERE SF.ESSERV = 1 AND (S.NUMEROD = SF.NUMEROD AND S.TIPOFAC = SF.TIPOFAC) AND SS.CODSERV  = SF.CODITEM " +
                                                "	AND (SF.TIPOFAC = 'A' OR SF.TIPOFAC = 'B') AND S.FECHAE>=@fechaini AND S.FECHAE<=@fechafin " +
                                                "	AND ISNULL(S.NUMEROR,'') = ''";

        /// <summary>
        /// Returns product sales by month over a window computed from GETDATE().
        /// GETDATE()-DATEPART(DD,GETDATE()-1) is the first of the current month on any day after
        /// the 1st; seven months before that is the lower bound, and the same day one month ago is
        /// the upper bound. Run on day 15 of month 9, it keeps invoices from the first of month 2
        /// to day 15 of month 8. Results are grouped by year, month and description and sorted by
        /// amount, largest first.
        /// </summary>
        private const string SqlSalesProdD = "SELECT SUM(D.TOTALITEM*F.SIGNO)AS MONTO,DATEPART(YYYY,F.FECHAE)AS ANIO,DATEPART(MM,F.FECHAE)AS MES,D.DESCRIP1 AS PRODUCTO " +
            "FROM SAFACT F,SAITEMFAC D WHERE F.NUMEROD=D.NUMEROD AND DATEDIFF(DD,F.FECHAE,DATEADD(MM,-7,GETDATE()-DATEPART(DD,GETDATE()-1)))<=0 AND " +
			"DATEDIFF(DD,F.FECHAE,DATEADD(MM,-1,GETDATE()))>=0 AND F.TIPOFAC IN('A','B') GROUP BY DATEPART(YYYY,F.FECHAE),DATEPART(MM,F.FECHAE),D.DESCRIP1 ORDER BY MONTO DESC,ANIO,MES";
        private const string SqlPurchasesProdD = "SELECT SUM(I.TOTALITEM*C.SIGNO)AS MONTO,DATEPART(YYYY,C.FECHAE)AS ANIO,DATEPART(MM,C.FECHAE)AS MES,I.DESCRIP1 AS PRODUCTO " +
            "FROM SACOMP C,SAITEMCOM I WHERE C.NUMEROD=I.NUMEROD AND DATEDIFF(DD,C.FECHAE,DATEADD(MM,-7,GETDATE()-DATEPART(DD,GETDATE()-1)))<=0 AND " +
			"DATEDIFF(DD,C.FECHAE,DATEADD(MM,-1,GETDATE()))>=0 AND C.TIPOCOM IN('H','I') GROUP BY DATEPART(YYYY,C.FECHAE),DATEPART(MM,C.FECHAE),I.DESCRIP1 ORDER BY MONTO DESC,ANIO,MES";

    #region TotalSales

        /// <summary>
        /// Returns one row of signed totals for A and B invoices in the range: amount, tax, cash,
        /// credit, total, cost, and UTILIDAD as amount minus cost. Every column except UTILIDAD is
        /// wrapped in ISNULL, so with no invoices UTILIDAD comes back null while the others are
        /// 0.00. For example, an amount of 1000 and costs of 700 give UTILIDAD 300.
        /// </summary>
        private const string SqlTotalSales = "SET DATEFORMAT YMD SELECT ISNULL(SUM(MONTO * SIGNO),0.00) TOTALFACTURACION,ISNULL(SUM(MTOTAX * SIGNO),0.00) IMPUESTOS, " +
			"ISNULL(SUM(CONTADO*SIGNO),0.00) CONTADO,ISNULL(SUM(CREDITO*SIGNO),0.00) CREDITO, " +
			"ISNULL(SUM(MTOTOTAL * SIGNO),0.00) TOTALOPERACION,ISNULL(SUM((COSTOPRD + COSTOSRV)*SIGNO),0.00) COSTOS, " +
			"(SUM(MONTO * SIGNO)- SUM((COSTOPRD + COSTOSRV)*SIGNO))  UTILIDAD FROM SAFACT WHERE (TIPOFAC = 'A' OR TIPOFAC = 'B') AND CONVERT(VARCHAR(10),FECHAE,120) >= @fechaini AND " +
			"CONVERT(VARCHAR(10),FECHAE,120) <=  @fechafin";

        /// <summary>
        /// Returns the signed total of both discounts for A and B invoices in the range. The
        /// derived table yields exactly one row named DESCUENTO, which is 0 when nothing matches.
        /// </summary>
        private const string SqlSalesDiscounts = "SELECT R.DESCUENTO FROM (SELECT ISNULL(SUM((DESCTO1 + DESCTO2)*SIGNO),0) DESCUENTO " +
				"	FROM SAFACT " +
				"	WHERE  (TIPOFAC = 'A' OR TIPOFAC = 'B')  AND CONVERT(VARCHAR(10),FECHAE,120) >= @fechaini " +
				"		AND CONVERT(VARCHAR(10),FECHAE,120) <=  @fechafin) AS R";
        /// <summary>
        /// Returns the signed cost of each A and B invoice in the range, ordered by date and
        /// invoice. Only rows whose signed cost is above zero are kept, so a document with SIGNO -1
        /// and a positive cost drops out.
        /// </summary>
        private const string SqlCostsProdServD = "SET DATEFORMAT YMD SELECT B.NUMEROD FACTURA,B.CODCLIE CLIENTE,B.DESCRIP DESCRIPCION,CONVERT(VARCHAR(10),B.FECHAE,120) FECHA, \n" +
			"	ISNULL((B.COSTOPRD+B.COSTOSRV)*B.SIGNO,0.00) AS COSTOS FROM SAFACT AS B WHERE SUBSTRING(CONVERT(VARCHAR,B.FECHAE,120),1,10)>= @fechaini AND \n" +
			"	SUBSTRING(CONVERT(VARCHAR,B.FECHAE,120),1,10)<= @fechafin AND (B.TIPOFAC='A' OR B.TIPOFAC='B') AND \n" +
			"	(B.COSTOPRD+B.COSTOSRV)*B.SIGNO > 0.00 ORDER BY FECHAE, FACTURA ";
    #endregion TotalSales

        /// <summary>
        /// Returns service commissions for the range together with the configured monthly cost. A
        /// percentage commission (ESPORCOMI = 1) becomes SIGNO*COMISION*price/100 per unit, and is
        /// then multiplied by quantity and CANTMAYOR. The price level is whichever of PRECIO1-3 is
        /// nearest to the sold price, with later IFs winning ties: a price of 95 against 100, 90
        /// and 80 gives differences 5, 5 and 15, so level 2. That level's SACMEC percentage is
        /// applied to the line total. UNION yields a COMISIONES row and a COSTOMES row, merged into
        /// one if they are equal.
        /// </summary>
        private const string SqlFeesCosts = "SET DATEFORMAT YMD DECLARE @varcom_servicio FLOAT, @varcom_general FLOAT, @vartotal_comision FLOAT, @varmontot FLOAT " +
            "DECLARE @vartipofac VARCHAR(10), @varnumerod VARCHAR(200), @varfechae SMALLDATETIME, @varcodmeca VARCHAR(10) DECLARE @varprecio FLOAT, @varmonto FLOAT, " +
			"@vardescrip VARCHAR(100), @varcantidad FLOAT, @varcantmayor FLOAT DECLARE @varsigno  FLOAT, @varcomision FLOAT, @vardescrip1 VARCHAR(100), " +
			"@varesporcost INT, @varcoditem VARCHAR(10)" +
			"DECLARE @parcoduser VARCHAR(100), @varpors FLOAT, @varcodserv VARCHAR(10), @varprecio1 FLOAT, @varprecio2 FLOAT DECLARE @varprecio3 FLOAT, @varcomisions FLOAT, " +
			"@vartipop INT, @vard1 INT, @vard2 INT, @vard3 INT " +
			"DECLARE COMSERV CURSOR FOR SELECT  SF.TIPOFAC,S.NUMEROD,S.FECHAE,SM.CODMECA,SF.PRECIO,SM.MONTO,S.DESCRIP,SF.CANTIDAD,SF.CANTMAYOR, " +
			"S.SIGNO,SS.COMISION,SS.ESPORCOMI,SF.DESCRIP1,SF.CODITEM FROM SAFACT S,SAITEMFAC SF,SAMECA SM,SASERV SS  " +
			"WHERE SF.ESSERV = 1 AND (S.NUMEROD = SF.NUMEROD AND S.TIPOFAC = SF.TIPOFAC) AND SF.CODMECA = SM.CODMECA AND SS.CODSERV  = SF.CODITEM AND " +
			"(SF.TIPOFAC = 'A' OR SF.TIPOFAC = 'B') AND  " +
			"(SUBSTRING(CONVERT(VARCHAR,S.FECHAE,120),1,10) >= @fechaini AND " +
			"SUBSTRING(CONVERT(VARCHAR,SF.FECHAE,120),1,10) <= @fechafin) " +
			"OPEN COMSERV " +
			"FETCH NEXT FROM COMSERV INTO  @vartipofac,@varnumerod,@varfechae,@varcodmeca,@varprecio,@varmonto,@vardescrip,@varcantidad," +
			"@varcantmayor,@varsigno,@varcomision, @varesporcost,@vardescrip1,@varcoditem " +
			"SET @vartotal_comision = 0.00 " +
			"WHILE @@FETCH_STATUS = 0 " +
			"BEGIN " +
			"	IF @varesporcost = 1 " +
			"		SET @varcomision = (@varsigno*@varcomision*@varprecio)/ 100 " +
			"	SET @varmontot = @varsigno*@varcantidad*@varcantmayor*@varprecio " +
			"	SET @varcom_servicio = @varcantidad*@varcantmayor*@varcomision " +
			"	SELECT @varprecio1 = PRECIO1 FROM SASERV WHERE CODSERV = @varcoditem " +
			"	SELECT @varprecio2 = PRECIO2 FROM SASERV WHERE CODSERV = @varcoditem " +
			"	SELECT @varprecio3 = PRECIO3 FROM SASERV WHERE CODSERV = @varcoditem " +
			"	SET @vartipop = 0 " +
			"	SET @vard1 = ABS(@varprecio1 - @varprecio) " +
			"	SET @vard2 = ABS(@varprecio2 - @varprecio) " +
			"	SET @vard3 = ABS(@varprecio3 - @varprecio) " +
			"	IF (@vard1 <= @vard2) AND (@vard1 <= @vard3) " +
			"		SET @vartipop = 1 " +
			"	IF (@vard2 <= @vard1) AND (@vard2 <= @vard3) " +
			"		SET @vartipop = 2 " +
			"	IF (@vard3 <= @vard2) AND (@vard3 <= @vard1) " +
			"		SET @vartipop = 3 " +
			"	SELECT @varpors = MONTO FROM SACMEC WHERE CODMECA = @varcodmeca AND NROUNICO= @vartipop " +
			"	SET @varcom_general = @varmonto*@varcantidad*@varcantmayor + ((@varmontot) * (@varpors/100)) " +
			"	SET @vartotal_comision = @vartotal_comision + ISNULL(@varcom_servicio,0.00) + ISNULL(@varcom_general,0.00) " +
			"	FETCH NEXT FROM COMSERV " +
			"	INTO  @vartipofac,@varnumerod,@varfechae,@varcodmeca,@varprecio,@varmonto,@vardescrip,@varcantidad," +
			"	@varcantmayor,@varsigno,@varcomision, @varesporcost,@vardescrip1, @varcoditem " +
			"	END CLOSE COMSERV DEALLOCATE COMSERV SELECT CAST(ISNULL(@vartotal_comision,0.00) AS NUMERIC(28,2)) AS COMISIONES,CAST(0 AS NUMERIC(28,2)) AS COSTOMES " +
			"UNION " +
			"SELECT CAST(0 AS NUMERIC(28,2)) AS COMISIONES,CAST(ISNULL(COSTOMES,0.00) AS NUMERIC(28,2)) AS COSTOMES FROM SACONF";

        /// <summary>
        /// Builds a six-month purchase series the same way as SqlSalesLastMonths, filled with
        /// signed SACOMP totals for documents of type H or I. Months without purchases keep 0.00.
        /// </summary>
        private const string SqlPurchaseLastMonths = "DECLARE @fechaini DATE DECLARE @fechafin DATE " +
                                                "SET @fechaini = DATEADD(MM,-6,CAST(DATEADD(DD,-(DAY(GETDATE())-1),GETDATE()) AS DATE)) " +
                                                "SET @fechafin = CAST(DATEADD(DD,-(DAY(GETDATE())),GETDATE()) AS DATE) " +
                                                "SELECT A.*, CAST(0.00 AS DECIMAL(18,3)) AS MONTO INTO #RESULT FROM " +
                                                "(SELECT MONTH(@fechaini) AS MES, YEAR(@fechaini) as ANIO " +
                                                "UNION " +
                                                "SELECT MONTH(DATEADD(mm,1,@fechaini)) AS MES, YEAR(dateadd(mm,1,@fechaini)) AS ANIO " +
                                                "UNION " +
                                                "SELECT MONTH(DATEADD(mm,2,@fechaini)) AS MES, YEAR(dateadd(mm,2,@fechaini)) AS ANIO " +
                                                "UNION " +
                                                "SELECT MONTH(DATEADD(mm,3,@fechaini)) AS MES, YEAR(dateadd(mm,3,@fechaini)) AS ANIO " +
                                                "UNION " +
                                                "SELECT MONTH(dateadd(mm,4,@fechaini)) AS MES, YEAR(dateadd(mm,4,@fechaini)) AS ANIO " +
                                                "UNION " +
                                                "SELECT MONTH(dateadd(mm,5,@fechaini)) AS MES, YEAR(dateadd(mm,5,@fechaini)) AS ANIO ) AS A " +
                                                "UPDATE #RESULT SET MONTO = (SELECT ISNULL(SUM(B.MONTO*B.SIGNO),0)AS MONTO " +
                                                            "FROM SACOMP AS B " +
                                                            "WHERE YEAR(B.FECHAE) = ANIO AND MONTH(B.FECHAE) = MES AND B.TIPOCOM IN('H','I')) SELECT * FROM #RESULT DROP TABLE #RESULT ";

        /// <summary>
        /// Counts A and B invoices whose emission date text lies in the range. SIGNO is not
        /// consulted, so returns count the same as sales.
        /// </summary>
        private const string SqlSalesNumber = "SELECT	COUNT(*) CUENTA FROM DBO.SAFACT S WHERE (S.TIPOFAC = 'A' OR S.TIPOFAC = 'B') AND CONVERT(VARCHAR(10),S.FECHAE,120) >= @fechaini AND " +
			"CONVERT(VARCHAR(10),S.FECHAE,120) <=  @fechafin";

        #region Managers fees

    #region CommissionsSellers
        private const string SqlComsnSellers = "SET DATEFORMAT YMD " +
            "DECLARE @comivta DECIMAL(28,3),@comicob DECIMAL(28,3),@comiserv DECIMAL(28,3) \n" +
			"SET @comivta = 0.00 \n" +
			"SET @comicob = 0.00 \n" +
			"SET @comiserv = 0.00 \n" +

			"SELECT @comivta = ISNULL(SUM(MtoComiVta),0.00) FROM SAFACT AS A WHERE CAST(A.FECHAE AS DATE) >= @fechaini AND CAST(A.FECHAE AS DATE) <= @fechafin AND \n" +
			"	(A.TIPOFAC = 'A' or A.TIPOFAC = 'B') \n" +

			"SELECT @comicob = ISNULL(SUM(B.MTOCOMICOB),0.00) FROM SAFACT AS B WHERE CAST(B.FECHAE AS DATE) >= @fechaini AND CAST(B.FECHAE AS DATE) <= @fechafin AND \n" +
			"	(B.TIPOFAC = 'A' or B.TIPOFAC = 'B') \n" +

			"SELECT @comicob = @comicob + ISNULL(SUM(COMISION),0.00) FROM SAACXC AS C WHERE CAST(C.FECHAE AS DATE) >= @fechaini AND CAST(C.FECHAE AS DATE) <= @fechafin \n" +

			"SELECT @comicob COMICOB,@comivta COMIVTA,@comicob + @comivta TOTAL";

        /// <summary>
        /// Returns the detail behind SqlComsnSellers: invoice rows with both commissions, plus
        /// SAACXC rows with a positive COMISION shown as collection commission. UNION drops rows
        /// that are identical in every column. ORDER BY sorts the combined list by the 'yyyy-mm-dd'
        /// date text and then by number.
        /// </summary>
        private const string SqlComsnSellersD = "SET DATEFORMAT YMD SELECT A.NUMEROD,CONVERT(VARCHAR(10),A.FECHAE,120) FECHA,A.DESCRIP DESCRIPCION,A.MTOCOMICOB,A.MTOCOMIVTA, \n" +
			"	(A.MTOCOMICOB + A.MTOCOMIVTA ) TOTAL FROM SAFACT A WHERE CAST(A.FECHAE AS DATE) >= @fechaini AND CAST(A.FECHAE AS DATE) <= @fechafin AND \n" +
			"	(TIPOFAC = 'A' OR TIPOFAC = 'B') UNION SELECT B.NUMEROD,CONVERT(VARCHAR(10),B.FECHAE,120) FECHA,B.DOCUMENT DESCRIPCION,B.COMISION MTOCOMICOB, \n" +
			"	0.00 MTOCOMIVTA,B.COMISION TOTAL FROM SAACXC B WHERE CAST(B.FECHAE AS DATE) >= @fechaini AND CAST(B.FECHAE AS DATE) <= @fechafin AND \n" +
			"	B.COMISION > 0.00 ORDER BY FECHA,NUMEROD	";
    #endregion CommissionsSellers

        /// <summary>
        /// Totals commissions over all SAVEND sellers. For each seller it resets its figures and
        /// adds MtoComiVta, MtoComiCob and SAACXC COMISION. It then adds table commissions from
        /// SACVEN: ranges of TipoRgo 5, 6 and 4 are tested against sales, collections and profit
        /// percentage. The first of ranges 1-5 that matches is used, otherwise range 5. For
        /// example, sales of 15000 in range 2 (10001-20000) at 3 give 450. Profit is (sales -
        /// cost)/sales*100. The resets matter because a SELECT assignment that returns no rows
        /// keeps the earlier seller's value.
        /// </summary>
        private const string SqlTotComsnSeller = "SET DATEFORMAT YMD DECLARE @varCom_Servicio FLOAT, @varCom_General FLOAT, @varTotal_Comision FLOAT, @varMontoT FLOAT \n" +
			"DECLARE @varTipoFac VARCHAR(10), @varNumeroD VARCHAR(200), @varFechaE DATETIME, @varCodMeca VARCHAR(10) DECLARE @varPrecio FLOAT, @varMonto FLOAT, @varDescrip VARCHAR(100), @varCantidad FLOAT, @varCantMayor FLOAT \n" +
			"DECLARE @varSigno  FLOAT, @varComision FLOAT, @varDescrip1 VARCHAR(100), @varEsPorCost INT, @varCodItem VARCHAR(100) \n" +
			"DECLARE @parCodUser VARCHAR(100), @varPorS FLOAT, @varCodServ VARCHAR(10), @varPrecio1 FLOAT, @varPrecio2 FLOAT \n" +
			"DECLARE @varPrecio3 FLOAT, @varComisionS FLOAT, @varTipoP INT, @varD1 INT, @varD2 INT, @varD3 INT \n" +
			"DECLARE @varTotal_Comision_Vend FLOAT, @varCodVend VARCHAR(100), @PorComVend FLOAT, @Utilidad FLOAT \n" +
			"DECLARE @NivelPrecio INT, @TablaVenta INT, @TablaCobros INT, @TablaUtilidad INT, @TablaCobranza INT \n" +
			"DECLARE @MontoNivelPrecio FLOAT, @MontoTablaVenta FLOAT, @MontoTablaUtilidad FLOAT, @PorcUtilidad FLOAT \n" +
			"DECLARE @MontoDiasdeTolerancia FLOAT, @FechaV SMALLDATETIME, @FechaActual DATETIME, @TipoFac VARCHAR(2) \n" +
			"DECLARE @Monto1Rang1 FLOAT,@Monto2Rang1 FLOAT,@Monto1Rang2 FLOAT,@Monto2Rang2 FLOAT, @Signo INT \n" +
			"DECLARE @Monto1Rang3 FLOAT,@Monto2Rang3 FLOAT,@Monto1Rang4 FLOAT,@Monto2Rang4 FLOAT \n" +
			"DECLARE @Monto1Rang5 FLOAT,@Monto2Rang5 FLOAT, @Cancelado FLOAT, @Costo FLOAT, @Dedu FLOAT \n" +
			"DECLARE @ComiVta FLOAT, @ComiCob FLOAT, @ComiCobCXC FLOAT, @PPPIVA FLOAT, @DiasV FLOAT, @DiasC FLOAT \n" +
			"DECLARE @TotalVenta FLOAT, @TotalCobranza FLOAT, @MontoTablaCobranza FLOAT, @DiasToleranciaV INT \n" +
			"DECLARE @ComisionesGlobales FLOAT, @ComisionesVentas FLOAT, @ComisionesCobranzas FLOAT, @DiasToleranciaC INT \n" +
			"DECLARE @FechaI DATE, @FechaF DATE \n" +
			"SET @FechaI = @fechaini \n" +
			"SET @FechaF = @fechafin \n" +
			"SET @varTotal_Comision_Vend = 0.00 \n" +
			"DECLARE TotalComiVend cursor for SELECT CodVend FROM savend ORDER BY CodVend OPEN TotalComiVend FETCH NEXT FROM TotalComiVend INTO @varCodVend WHILE @@FETCH_STATUS = 0 \n" +
			" BEGIN \n" +
			"SET @MontoTablaVenta = 0.00 SET @TotalVenta = 0.00 SET @TotalCobranza = 0.00 SET @MontoTablaCobranza = 0.00 SET @varMontoT = 0.00 SET @MontoTablaUtilidad = 0.00 SET @Cancelado = 0.00 " +
			"SET @Costo = 0.00 SET @ComisionesGlobales = 0.00 SET @ComisionesVentas = 0.00 SET @ComisionesCobranzas = 0.00 SET @ComiVta = 0.00 SET @ComiCob = 0.00 SET @PorcUtilidad  = 0.00 SELECT @ComiVta = ISNULL(SUM(MtoComiVta),0.00) FROM SAFACT WHERE CodVend = @varCodVend AND CAST(FechaE AS DATE) >= @FechaI AND\n" +
			"	CAST(FechaE AS DATE) <= @FechaF GROUP BY CodVend SELECT @ComiCob = ISNULL(SUM(sf.MtoComiCob),0.00) FROM SAFACT sf WHERE CodVend = @varCodVend AND (CAST(SF.FechaE AS DATE) >= @FechaI AND CAST(SF.FechaE AS DATE) <= @FechaF) SELECT @ComiCob = @ComiCob + ISNULL(SUM(Comision),0.00) FROM saacxc WHERE CodVend = @varCodVend AND (CAST(FechaE AS DATE) >= @FechaI AND CAST(FechaE AS DATE) <= @FechaF) GROUP BY CodVend SELECT @TotalVenta = ISNULL(SUM((Monto - (Descto1 + Descto2)- Fletes)*Signo),0.00) FROM SAFACT WHERE CodVend = @varCodVend AND (CAST(FechaE AS DATE) >= @FechaI AND CAST(FechaE AS DATE) <= @FechaF) GROUP BY CodVend SELECT @TotalCobranza = @TotalCobranza + ISNULL(SUM(BaseImpo),0.00) FROM SAACXC WHERE CodVend = @varCodVend AND (CAST(FechaE AS DATE) >= @FechaI AND CAST(FechaE AS DATE) <= @FechaF) \n" +
			"	AND TipoCxc Like '4%' AND FromTran=1 DECLARE ComCob cursor for SELECT ((sf.CancelA + sf.CancelE + sf.CancelC + sf.CancelT) - " +
			"       (sf.CancelA + sf.CancelE + sf.CancelC + sf.CancelT) / " +
			"       ((sf.Monto-(sf.Descto1+sf.Descto2)+sf.MtoTax)*sf.MtoTax))*sf.Signo as Monto FROM SAFACT sf, SACLIE sc WHERE sf.codvend = @varCodVend AND (sf.TipoFac = 'A' or sf.TipoFac = 'B') AND sf.CodClie = sc.CodClie AND \n" +
			"	(CAST(SF.FechaE AS DATE) >= @FechaI AND CAST(SF.FechaE AS DATE) <= @FechaF) AND \n" +
			"	((sf.Monto-(sf.Descto1+sf.Descto2)+sf.MtoTax)*sf.MtoTax) <> 0 UNION ALL ( " +
			"SELECT ((sf.CancelA + sf.CancelE + sf.CancelC + sf.CancelT))*sf.Signo as Monto FROM SAFACT sf, SACLIE sc WHERE sf.codvend = @varCodVend AND (sf.TipoFac = 'A' or sf.TipoFac = 'B') AND sf.CodClie = sc.CodClie AND \n" +
			"	(CAST(SF.FechaE AS DATE) >= @FechaI AND CAST(SF.FechaE AS DATE) <= @FechaF) And \n" +
			"	((sf.Monto-(sf.Descto1+sf.Descto2)+sf.MtoTax)*sf.MtoTax) = 0 ) OPEN ComCob FETCH NEXT FROM ComCob INTO  @varPrecio WHILE @@FETCH_STATUS = 0 \n" +
			" BEGIN \n" +
			" SET @TotalCobranza = @TotalCobranza + @varPrecio " +
			" FETCH NEXT FROM ComCob " +
			" INTO  @varPrecio END CLOSE ComCob DEALLOCATE ComCob DECLARE ComServ cursor for SELECT  sv.CodVend, sf.NumeroD, sf.TipoFac, sf.Signo FROM SAFACT sf, SAVEND sv, SACLIE sc WHERE sv.CodVend  = sf.CodVend AND sf.CodClie = sc.CodClie AND CAST(SF.FechaE AS DATE) >= @FechaI AND \n" +
			"	CAST(SF.FechaE AS DATE) <= @FechaF AND sv.CodVend = @varCodVend AND (sf.TipoFac = 'A' or sf.TipoFac = 'B') ORDER BY sv.CodVend, sf.NumeroD OPEN ComServ FETCH NEXT FROM ComServ INTO @varCodVend, @varNumeroD, @TipoFac, @Signo WHILE @@FETCH_STATUS = 0 \n" +
			" BEGIN \n" +
			" SELECT @Costo = @Costo + @Signo*SUM(Cantidad*CantMayor*Costo) from saitemfac " +
			"     WHERE NumeroD = @varNumeroD And TipoFac = @TipoFac " +
			"     GROUP BY NumeroD, TipoFac " +
			" SELECT @varMontoT = @Signo*SUM(Cantidad*CantMayor*Precio) FROM saitemfac " +
			"     WHERE NumeroD = @varNumeroD And TipoFac = @TipoFac " +
			"     GROUP BY NumeroD, TipoFac " +
			" SELECT @varMontoT = @varMontoT - @Signo*(Descto1 + Descto2) + MtoTax FROM SAFACT " +
			"     WHERE NumeroD = @varNumeroD " +
			" And TipoFac = @TipoFac And CodVend = @varCodVend " +
			" IF @varMontoT <> 0 " +
			"     SELECT @Cancelado = @Signo*(CancelA + CancelE + CancelC + CancelT) / @varMontoT " +
			"     FROM SAFACT WHERE NumeroD = @VarNumeroD And TipoFac = @TipoFac " +
			" ELSE " +
			"     SELECT @Cancelado = 0 " +
			" SELECT @PPPIVA = @Signo*(MtoTax) * @Cancelado " +
			" FROM SAFACT WHERE NumeroD = @VarNumeroD And TipoFac = @TipoFac " +
			" SET @Cancelado = @Cancelado - @PPPIVA " +
			" SELECT @DiasToleranciaV  = EsComiDT FROM SAVEND WHERE CodVend = @varCodVend " +
			" SELECT @FechaV = FechaV FROM SAFACT WHERE CodVend = @varCodVend AND NumeroD = @varNUmeroD " +
			" SELECT @varFechaE = CAST(FechaE AS DATE) FROM SAFACT WHERE CodVend = @varCodVend AND NumeroD = @varNUmeroD AND " +
			"	TipoFac = @TipoFac " +
			" SET @DiasV = CONVERT(FLOAT,@varFechaE - @FechaV) " +
			" IF @DiasToleranciaV = 1 AND @DiasV > 0 \n" +
			" BEGIN \n" +
			"            SET @varTipoP = 0  " +
			"  SELECT @Monto1Rang1 = Desde FROM SACVEN WHERE CodVend = @varCodVend and NroUnico = 1 AND TipoRgo = 7  " +
			"  SELECT @Monto2Rang1 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 7  " +
			"  SELECT @Monto1Rang2 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 7  " +
			"  SELECT @Monto2Rang2 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 7  " +
			"  SELECT @Monto1Rang3 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 7  " +
			"  SELECT @Monto2Rang3 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 7  " +
			"  SELECT @Monto1Rang4 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 7  " +
			"  SELECT @Monto2Rang4 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 7  " +
			"  SELECT @Monto1Rang5 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 7  " +
			"  SELECT @Monto2Rang5 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 7  " +
			"  IF @DiasV >= @Monto1Rang1 AND @DiasV <= @Monto2Rang1   " +
			"   SET @varTipoP = 1  " +
			"  ELSE IF @DiasV >= @Monto1Rang2 AND @DiasV <= @Monto2Rang2   " +
			"   SET @varTipoP = 2  " +
			"  ELSE IF @DiasV >= @Monto1Rang3 AND @DiasV <= @Monto2Rang3   " +
			"   SET @varTipoP = 3  " +
			"  ELSE IF @DiasV >= @Monto1Rang4 AND @DiasV <= @Monto2Rang4   " +
			"   SET @varTipoP = 4  " +
			"  ELSE IF @DiasV >= @Monto1Rang5 AND @DiasV <= @Monto2Rang5   " +
			"   SET @varTipoP = 5  " +
			"  ELSE  " +
			"   SET @varTipoP = 5  " +
			"  SELECT @DiasToleranciaV  = EsComiTM FROM SAVEND WHERE CodVend = @varCodVend   " +
			"  IF @DiasToleranciaV = 1 \n" +
			"  BEGIN -- Las comision disminuye \n" +
			"    SELECT @PorcUtilidad = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 7 " +
			"                    SELECT @Dedu = ((MtoComiCob*@PorcUtilidad)/100) FROM SAFACT WHERE CodVend = @varCodVend AND " +
			"						NumeroD = @varNumeroD And TipoFac = @TipoFac " +
			"    SET @ComiCob = @ComiCob - @Dedu " +
			"   END " +
			"   ELSE IF @DiasToleranciaV = 0 \n" +
			"  BEGIN -- Sobre el Monto \n" +
			"    SELECT @PorcUtilidad = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 7 " +
			"     SELECT @Dedu = ((@Cancelado*@PorcUtilidad)/100) FROM SAFACT WHERE CodVend = @varCodVend AND " +
			"	NumeroD = @varNumeroD And TipoFac = @TipoFac " +
			" SET @TotalCobranza = @TotalCobranza - @Dedu " +
			"  END " +
			" END " +
			" FETCH NEXT FROM ComServ " +
			"  INTO @varCodVend, @varNumeroD, @TipoFac, @Signo END CLOSE ComServ DEALLOCATE ComServ SELECT @TablaVenta = EsComiTV FROM SAVEND WHERE CodVend = @varCodVend IF @TablaVenta = 1 \n" +
			" BEGIN  -- Calcula la comision por venta si tiene \n" +
			"  SET @varTipoP = 0  SET @varPorS = 0.00  SELECT @Monto1Rang1 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 5  SELECT @Monto2Rang1 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 5  SELECT @Monto1Rang2 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 5  SELECT @Monto2Rang2 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 5  SELECT @Monto1Rang3 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 5  SELECT @Monto2Rang3 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 5  SELECT @Monto1Rang4 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 5  SELECT @Monto2Rang4 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 5  SELECT @Monto1Rang5 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 5  SELECT @Monto2Rang5 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 5  IF @TotalVenta >= @Monto1Rang1 AND @TotalVenta <= @Monto2Rang1   SET @varTipoP = 1  ELSE IF @TotalVenta >= @Monto1Rang2 AND @TotalVenta <= @Monto2Rang2   SET @varTipoP = 2  ELSE IF @TotalVenta >= @Monto1Rang3 AND @TotalVenta <= @Monto2Rang3   SET @varTipoP = 3  ELSE IF @TotalVenta >= @Monto1Rang4 AND @TotalVenta <= @Monto2Rang4   SET @varTipoP = 4  ELSE IF @TotalVenta >= @Monto1Rang5 AND @TotalVenta <= @Monto2Rang5   SET @varTipoP = 5  ELSE   SET @varTipoP = 5  SELECT @varPorS = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 5  SET @MontoTablaVenta = (@TotalVenta) * (@varPorS/100.00) END SELECT @TablaCobranza = EsComiTC FROM SAVEND WHERE CodVend = @varCodVend IF @TablaCobranza = 1 \n" +
			" BEGIN \n" +
			"  SET @varTipoP = 0  SELECT @Monto1Rang1 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 6  SELECT @Monto2Rang1 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 6  SELECT @Monto1Rang2 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 6  SELECT @Monto2Rang2 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 6  SELECT @Monto1Rang3 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 6  SELECT @Monto2Rang3 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 6  SELECT @Monto1Rang4 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 6  SELECT @Monto2Rang4 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 6  SELECT @Monto1Rang5 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 6  SELECT @Monto2Rang5 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 6  IF @TotalCobranza >= @Monto1Rang1 AND @TotalCobranza <= @Monto2Rang1   SET @varTipoP = 1  ELSE IF @TotalCobranza >= @Monto1Rang2 AND @TotalCobranza <= @Monto2Rang2   SET @varTipoP = 2  ELSE IF @TotalCobranza >= @Monto1Rang3 AND @TotalCobranza <= @Monto2Rang3   SET @varTipoP = 3  ELSE IF @TotalCobranza >= @Monto1Rang4 AND @TotalCobranza <= @Monto2Rang4   SET @varTipoP = 4  ELSE IF @TotalCobranza >= @Monto1Rang5 AND @TotalCobranza <= @Monto2Rang5   SET @varTipoP = 5  ELSE   SET @varTipoP = 5  SELECT @varPorS = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 6  SET @MontoTablaCobranza = (@TotalCobranza) * (@varPorS/100.00) END SET @Utilidad = 0 IF @TotalVenta > 0  SET @Utilidad = ((@TotalVenta - @Costo)/@TotalVenta)*100.00 ELSE  SET @Utilidad = 0.00 SELECT @TablaUtilidad = EsComiTU FROM SAVEND WHERE CodVend = @varCodVend IF @TablaUtilidad = 1 \n" +
			" BEGIN \n" +
			"     SET @varTipoP = 0  SELECT @TablaUtilidad = EsComiTU FROM SAVEND WHERE CodVend = @varCodVend  SELECT @Monto1Rang1 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 4  SELECT @Monto2Rang1 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 4  SELECT @Monto1Rang2 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 4  SELECT @Monto2Rang2 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 4  SELECT @Monto1Rang3 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 4  SELECT @Monto2Rang3 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 4  SELECT @Monto1Rang4 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 4  SELECT @Monto2Rang4 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 4  SELECT @Monto1Rang5 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 4  SELECT @Monto2Rang5 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 4  IF @Utilidad >= @Monto1Rang1 AND @Utilidad <= @Monto2Rang1   SET @varTipoP = 1  ELSE IF @Utilidad >= @Monto1Rang2 AND @Utilidad <= @Monto2Rang2   SET @varTipoP = 2  ELSE IF @Utilidad >= @Monto1Rang3 AND @Utilidad <= @Monto2Rang3   SET @varTipoP = 3  ELSE IF @Utilidad >= @Monto1Rang4 AND @Utilidad <= @Monto2Rang4   SET @varTipoP = 4  ELSE IF @Utilidad >= @Monto1Rang5 AND @Utilidad <= @Monto2Rang5   SET @varTipoP = 5  ELSE   SET @varTipoP = 5  SELECT @PorcUtilidad = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 4  SET @MontoTablaUtilidad = (@TotalVenta) * (@PorcUtilidad/100.00) END SELECT @TablaUtilidad = EsComiUT FROM SAVEND WHERE CodVend = @varCodVend IF @TablaUtilidad = 1 \n" +
			" BEGIN \n" +
			"     SET @varTipoP = 0  SELECT @Monto1Rang1 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 4  SELECT @Monto2Rang1 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 1 AND TipoRgo = 4  SELECT @Monto1Rang2 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 4  SELECT @Monto2Rang2 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 2 AND TipoRgo = 4  SELECT @Monto1Rang3 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 4  SELECT @Monto2Rang3 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 3 AND TipoRgo = 4  SELECT @Monto1Rang4 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 4  SELECT @Monto2Rang4 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 4 AND TipoRgo = 4  SELECT @Monto1Rang5 = Desde FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 4  SELECT @Monto2Rang5 = Hasta FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = 5 AND TipoRgo = 4  IF @Utilidad >= @Monto1Rang1 AND @Utilidad <= @Monto2Rang1   SET @varTipoP = 1  ELSE IF @Utilidad >= @Monto1Rang2 AND @Utilidad <= @Monto2Rang2   SET @varTipoP = 2  ELSE IF @Utilidad >= @Monto1Rang3 AND @Utilidad <= @Monto2Rang3   SET @varTipoP = 3  ELSE IF @Utilidad >= @Monto1Rang4 AND @Utilidad <= @Monto2Rang4   SET @varTipoP = 4  ELSE IF @Utilidad >= @Monto1Rang5 AND @Utilidad <= @Monto2Rang5    SET @varTipoP = 5  ELSE   SET @varTipoP = 5  SELECT @PorcUtilidad = Monto FROM SACVEN WHERE CodVend = @varCodVend AND NroUnico = @varTipoP AND TipoRgo = 4  SET @MontoTablaUtilidad = (@TotalVenta - @Costo) * (@PorcUtilidad/100.00) END SET @ComisionesGlobales = @MontoTablaVenta + @MontoTablaCobranza + @MontoTablaUtilidad SET @varTotal_Comision_Vend = @varTotal_Comision_Vend + @ComisionesGlobales + @ComiVta + @ComiCob FETCH NEXT FROM TotalComiVend INTO @varCodVend END CLOSE TotalComiVend DEALLOCATE TotalComiVend SELECT CAST(ISNULL(@varTotal_Comision_Vend,0.00) as NUMERIC(28,2)) as COMISIONES_VEND ";
    #endregion Managers fees

    #endregion ManagementReport

        /// <summary>
        /// The single connection wrapper shared by every query of this instance. It is assigned
        /// only in the constructor.
        /// </summary>
        private DataContext m_Context;

        /// <summary>
        /// Creates the DataContext immediately from the given connection string, so any report
        /// method can be called straight away. The caller owns the instance and must dispose it.
        /// </summary>
        public ReportProcess(string conectionString)
        {
            m_Context = new DataContext(conectionString);
        }

        /// <summary>
        /// Disposes the shared DataContext when one is present. The report methods all use
        /// m_Context, so none should be called after this.
        /// </summary>
        public void Dispose()
        {
            if (m_Context != null)
            {
                m_Context.Dispose();
            }
        }

        /// <summary>
        /// Runs a query that returns rows and serializes them with Json.NET as a compact JSON
        /// array. A DbException is caught and the exception itself is serialized in place of the
        /// rows, so a caller gets a JSON object instead of an array and must tell the two apart by
        /// shape. Exceptions of other types are not caught.
        /// </summary>
        private string SelectJson(string sql, DataParam[] parameters)
        {
            string result = "";
            try
            {
                List<DataRow> rows = m_Context.Select(sql, parameters);
                // Formatting.None writes the JSON on one line with no indentation, which keeps the
                // response small.
                result = JsonConvert.SerializeObject(rows, Formatting.None);
            }
            catch (DbException ex)
            {
                // The exception object is serialized as is, so the returned string carries its
                // message and other public properties instead of report data.
                result = JsonConvert.SerializeObject(ex, Formatting.None);
            }
            return result;
        }

        /// <summary>
        /// Single-row counterpart of SelectJson. It serializes the one row returned by Find as a
        /// JSON object and is used for the summary queries that yield a single row. A DbException
        /// is turned into JSON in the same way.
        /// </summary>
        private string FindJson(string sql, DataParam[] parameters)
        {
            string result = "";
            try
            {
                DataRow row = m_Context.Find(sql, parameters);
                result = JsonConvert.SerializeObject(row, Formatting.None);
            }
            catch (DbException ex)
            {
                result = JsonConvert.SerializeObject(ex, Formatting.None);
            }
            return result;
        }

        /// <summary>
        /// Returns one page of the sales listing. A non-blank where string is inserted verbatim
        /// after ' AND ', so it must be SQL over the outer column names such as FECHA, FACTURA or
        /// UTILIDAD. A blank or null where string just removes the marker. page is 1-based: page 2
        /// with pageSize 25 returns rows 26 to 50.
        /// </summary>
        public string SalesDetails(string startDate, string endDate, string where, int page, int pageSize)
        {
            StringBuilder sql = new StringBuilder(SqlSalesDetails);
            // The marker sits at the end of the outer WHERE, after the row numbers have been
            // assigned. The extra condition therefore narrows the rows inside the chosen page, not
            // the set being numbered.
            sql.Replace("[WHERE]", string.IsNullOrWhiteSpace(where) ? "" : " AND " + where);
            return SelectJson(sql.ToString(), new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate), new DataParam("pagesize", pageSize), new DataParam("page", page) });
        }

        public string AnalyticalSuppliers(string date)
        {
            return SelectJson(SqlAnalyticalSuppliers, new DataParam[] { new DataParam("varfechae", date) });
        }

        /// <summary>
        /// Returns one open-balance total per supplier as of date. The SQL converts the value with
        /// style 120, so it needs 'yyyy-mm-dd' text.
        /// </summary>
        public string AnalyticalSupplierH(string date)
        {
            return SelectJson(SqlAnalyticalSupplierH, new DataParam[] { new DataParam("Fecha", date) });
        }

        /// <summary>
        /// Returns the aging rows of supplier codProv as of date. Their TOTAL values add up to that
        /// supplier's figure from AnalyticalSupplierH.
        /// </summary>
        public string AnalyticalSupplierD(string codProv, string date)
        {
            return SelectJson(SqlAnalyticalSupplierD, new DataParam[] { new DataParam("codprov", codProv), new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns aging detail for every customer as of date, including the customer's name, phone
        /// and class on each row.
        /// </summary>
        public string AnalyticalCustomer(string date)
        {
            return SelectJson(SqlAnalyticalCustomer, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns one open-balance total per customer as of date, as the SALDO column.
        /// </summary>
        public string AnalyticalCustomerH(string date)
        {
            return SelectJson(SqlAnalyticalCustomerH, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the aging rows of customer codClie as of date. Their TOTAL values add up to that
        /// customer's SALDO from AnalyticalCustomerH.
        /// </summary>
        public string AnalyticalCustomerD(string codClie, string date)
        {
            return SelectJson(SqlAnalyticalCustomerD, new DataParam[] { new DataParam("codclie", codClie), new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the total of type '50' supplier documents emitted up to endDate as an ADELPROV
        /// object, which is 0.00 rather than null when nothing matches.
        /// </summary>
        public string AdvSupplier(string endDate)
        {
            return FindJson(SqlAdvSupplier, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the type '50' supplier documents with a nonzero balance due up to endDate,
        /// sorted by emission date, as a JSON array.
        /// </summary>
        public string AdvSupplierD(string endDate)
        {
            return SelectJson(SqlAdvSupplierD, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the ADELCLI total for type '50' customer documents due up to endDate. Balances
        /// of either sign are included.
        /// </summary>
        public string AdvCustomer(string endDate)
        {
            return FindJson(SqlAdvCustomer, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the type '50' customer documents with a nonzero balance due up to endDate, in no
        /// guaranteed order.
        /// </summary>
        public string AdvCustomerD(string endDate)
        {
            return SelectJson(SqlAdvCustomerD, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the total of open type '60' customer documents due by endDate, as an
        /// EFECTOSXCOBRAR object.
        /// </summary>
        public string EffectsReceivable(string endDate)
        {
            return FindJson(SqlEffectsReceivable, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the documents that make up the EffectsReceivable total, one JSON element per
        /// document.
        /// </summary>
        public string EffectsReceivableD(string endDate)
        {
            return SelectJson(SqlEffectsReceivableD, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns one object with VENCIDO and PORVENCER split at endDate. Documents due on endDate
        /// itself count as VENCIDO.
        /// </summary>
        public string EffectsReceivableDO(string endDate)
        {
            return FindJson(SqlEffectsReceivableDO, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the sales summary for startDate to endDate inclusive. Both dates must be
        /// 'yyyy-mm-dd' because the SQL compares text. The object holds the net, tax, cost, cash,
        /// credit, note and return totals.
        /// </summary>
        public string GeneralSales(string startDate, string endDate)
        {
            return FindJson(SqlGeneralSales, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the total of open type '60' supplier documents due by endDate, as EFECTOSXPAGAR.
        /// </summary>
        public string EffectsPayable(string endDate)
        {
            return FindJson(SqlEffectsPayable, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the per-document rows that make up EffectsPayable for the same endDate.
        /// </summary>
        public string EffectsPayableD(string endDate)
        {
            return SelectJson(SqlEffectsPayableD, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the undated total of open type '60' supplier documents. The parameter array is
        /// empty because the SQL has no placeholders.
        /// </summary>
        public string TotEffectsPayable()
        {
            return FindJson(SqlTotEffectsPayable, new DataParam[0]);
        }

        /// <summary>
        /// Returns the undated total of open type '60' customer documents, with no parameters.
        /// </summary>
        public string TotEffectsReceivable()
        {
            return FindJson(SqlTotEffectsReceivable, new DataParam[0]);
        }

        /// <summary>
        /// Returns the deferred debit total for FECHALIB after startDate. Entries dated on
        /// startDate itself are excluded.
        /// </summary>
        public string DeferredDebits(string startDate)
        {
            return FindJson(SqlDeferredDebits, new DataParam[] { new DataParam("fechaini", startDate) });
        }

        /// <summary>
        /// Returns the deferred credit total for CDCD 1 or 2 after startDate, with the same
        /// exclusive start day.
        /// </summary>
        public string DeferredCredits(string startDate)
        {
            return FindJson(SqlDeferredCredits, new DataParam[] { new DataParam("fechaini", startDate) });
        }

        /// <summary>
        /// Returns the total collected between the two dates inclusive, as TOTALPAGOSCxC.
        /// </summary>
        public string TotPaymentCxC(string startDate, string endDate)
        {
            return FindJson(SqlTotPaymentCxC, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the total collected in one month. month is 1 to 12 and year is the full year,
        /// both bound as integers for DATEPART comparison.
        /// </summary>
        public string TotPaymentsCxC(int month, int year)
        {
            return FindJson(SqlTotPaymentsCxC, new DataParam[] { new DataParam("mes", month), new DataParam("anio", year) });
        }

        /// <summary>
        /// Returns collections grouped by month over the range. Only months with payments appear,
        /// in year and month order.
        /// </summary>
        public string Payments(string startDate, string endDate)
        {
            return SelectJson(SqlPaymentsMonths, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns six monthly collection totals ending with the month before the current one. No
        /// parameters are passed because the server computes the dates.
        /// </summary>
        public string PaymentsLastMonths()
        {
            return SelectJson(SqlPaymentsLastMonths, new DataParam[0]);
        }

        /// <summary>
        /// Returns signed sales grouped by month over the range. Months without invoices are
        /// missing.
        /// </summary>
        public string Sales(string startDate, string endDate)
        {
            return SelectJson(SqlSales, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns six monthly signed sales totals ending with the month before the current one.
        /// Empty months are filled with 0.00.
        /// </summary>
        public string SalesLastMonths()
        {
            return SelectJson(SqlSalesLastMonths, new DataParam[0]);
        }

        /// <summary>
        /// Returns the invoices in the range with a positive unpaid amount, reported as CREDITO.
        /// </summary>
        public string SalesInvoiceCreditD(string startDate, string endDate)
        {
            return SelectJson(SqlSalesInvoiceCreditD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the invoices in the range with a paid amount of the same sign as SIGNO, reported
        /// as CONTADO.
        /// </summary>
        public string SalesInvoiceCashD(string startDate, string endDate)
        {
            return SelectJson(SqlSalesInvoiceCashD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the undated total of open payables as TCTASXPAGAR, 0.00 when none.
        /// </summary>
        public string TotAcctPayable()
        {
            return FindJson(SqlTotAcctPayable, new DataParam[0]);
        }

        /// <summary>
        /// Returns open payables due by endDate as CTASXPAGAR.
        /// </summary>
        public string TotAcctsPayable(string endDate)
        {
            return FindJson(SqlTotAcctsPayable, new DataParam[] { new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the lines of invoice invoiceNumber, ordered by line number.
        /// </summary>
        public string ItemsInvoice(string invoiceNumber)
        {
            return SelectJson(SqlItemsInvoice, new DataParam[] { new DataParam("numero", invoiceNumber) });
        }

        /// <summary>
        /// Returns the total of type 'P' SAOPEI operations in the range, as DESCARGOS.
        /// </summary>
        public string TotReleases(string startDate, string endDate)
        {
            return FindJson(SqlTotReleases, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the commission total of invoices in the range that have service lines. Each
        /// invoice is counted once.
        /// </summary>
        public string ServiceFees(string startDate, string endDate)
        {
            return FindJson(SqlServiceFees, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the service lines in the range, each carrying its invoice's total commission.
        /// </summary>
        public string ServiceFeesD(string startDate, string endDate)
        {
            return SelectJson(SqlServiceFeesD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        public string BillsPayableSupp(string codProv, string date)
        {
            return SelectJson(SqlBillsPayableSupp, new DataParam[] { new DataParam("codprov", codProv), new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns the open documents of customer codClie as of date, grouped the same way. '***'
        /// marks only rows with no due date.
        /// </summary>
        public string BillsReceivableCust(string codClie, string date)
        {
            return SelectJson(SqlBillsReceivableCust, new DataParam[] { new DataParam("codclie", codClie), new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns one row of aging buckets summed across all suppliers as of date. Totals are
        /// first taken per supplier and then added together.
        /// </summary>
        public string TotDistAcctsPayable(string date)
        {
            return FindJson(SqlTotDistAcctsPayable, new DataParam[] { new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns the aging buckets per supplier as of date, one element per supplier code and
        /// name.
        /// </summary>
        public string TotDistAcctsPayableD(string date)
        {
            return SelectJson(SqlTotDistAcctsPayableD, new DataParam[] { new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns one row of aging buckets summed across all customers as of date. It is the
        /// receivable counterpart of TotDistAcctsPayable.
        /// </summary>
        public string TotDistAcctsReceivable(string date)
        {
            return FindJson(SqlTotDistAcctsReceivable, new DataParam[] { new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns the aging buckets per customer as of date, one element per customer code and
        /// name.
        /// </summary>
        public string TotDistAcctsReceivableD(string date)
        {
            return SelectJson(SqlTotDistAcctsReceivableD, new DataParam[] { new DataParam("fechae", date) });
        }

        /// <summary>
        /// Returns one row with the summed current balance of all banks. It also holds the absolute
        /// sum of negative SBDIFE amounts and the sum of non-negative ones booked on or after date.
        /// </summary>
        public string BalanceBanks(string date)
        {
            return FindJson(SqlBalanceBanks, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the deferred movements of bank codeBank booked on or after date, oldest first.
        /// </summary>
        public string ExplorationBanks(string codeBank, string date)
        {
            return SelectJson(SqlExplorationBanks, new DataParam[] { new DataParam("codbanco", codeBank), new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the summed current balance of banks with TDC 0 to 3. The parameter array is
        /// empty.
        /// </summary>
        public string CashBanks()
        {
            return FindJson(SqlCashBanks, new DataParam[0]);
        }

        public string BalanceDBanks(string date, string currency)
        {
            return SelectJson(SqlBalanceDBanks, new DataParam[] { new DataParam("fechalib", date), new DataParam("moneda", currency) });
        }

        /// <summary>
        /// Returns one row with the debit and credit note totals for the range.
        /// </summary>
        public string DebitCreditNotes(string startDate, string endDate)
        {
            return FindJson(SqlDebitCreditNotes, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the debit notes (types starting with '2') that affect sales in the range.
        /// </summary>
        public string DebitNotesD(string startDate, string endDate)
        {
            return SelectJson(SqlDebitNotesD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the credit notes (types starting with '3') that affect sales in the range.
        /// </summary>
        public string CreditNotesD(string startDate, string endDate)
        {
            return SelectJson(SqlCreditNotesD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the undated total of open receivables as TCTASXCOBRAR.
        /// </summary>
        public string AcctsReceivable()
        {
            return FindJson(SqlAcctsReceivable, new DataParam[0]);
        }

        /// <summary>
        /// Returns open receivables due by date as CTASXCOBRAR.
        /// </summary>
        public string TotAcctReceivable(string date)
        {
            return FindJson(SqlTotAcctReceivable, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the documents behind TotAcctReceivable, ordered by due date and customer.
        /// </summary>
        public string TotAcctReceivableD(string date)
        {
            return SelectJson(SqlTotAcctReceivableD, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns the purchase documents of the range with signed tax, plus SIGNO for signing
        /// MONTO.
        /// </summary>
        public string PurchasesIVA(string startDate, string endDate)
        {
            return SelectJson(SqlPurchasesIVA, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the taxed invoices of the range, with amounts left unsigned.
        /// </summary>
        public string SalesIVA(string startDate, string endDate)
        {
            return SelectJson(SqlSalesIVA, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the VAT retentions on customer documents in the range.
        /// </summary>
        public string WithholdingIVAReceivableD(string startDate, string endDate)
        {
            return SelectJson(SqlWithholdingIVAReceivableD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns invoice and customer-document VAT retentions in the range, merged into one
        /// ordered list.
        /// </summary>
        public string WithholdingIVASalesD(string startDate, string endDate)
        {
            return SelectJson(SqlWithholdingIVASalesD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns purchase documents of the range with signed retention amounts.
        /// </summary>
        public string WithholdingIVAPurchasesD(string startDate, string endDate)
        {
            return SelectJson(SqlWithholdingIVAPurchasesD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns one object with the sales and purchase VAT and retention totals for the range.
        /// </summary>
        public string WithholdingIVA(string startDate, string endDate)
        {
            return FindJson(SqlWithholdingIVA, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the two inventory totals, INVEENSER and INVEACTUAL, over all products. It takes
        /// no parameters.
        /// </summary>
        public string InventoryFixtures()
        {
            return FindJson(SqlInventoryFixtures, new DataParam[0]);
        }

        /// <summary>
        /// Returns one page of per-product inventory values. type 0 selects INVEACTUAL and type 1
        /// selects INVEENSER; page is 1-based and pageSize is the number of rows per page.
        /// </summary>
        public string InventoryFixturesD(int type, int page, int pageSize)
        {
            return SelectJson(SqlInventoryFixturesD, new DataParam[] { new DataParam("tipo", type), new DataParam("page", page), new DataParam("pageSize", pageSize) });
        }

        /// <summary>
        /// Returns the type 'P' SAOPEI documents of the range, one row each.
        /// </summary>
        public string DischargeInventoryD(string startDate, string endDate)
        {
            return SelectJson(SqlDischargeInventoryD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the stored management summary for date as an array of zero or one element. The
        /// table is created first if it does not yet exist.
        /// </summary>
        public string ManagementSummary(string date)
        {
            return SelectJson(SqlManagementSummary, new DataParam[] { new DataParam("fecha", date) });
        }

        /// <summary>
        /// Returns signed product-line sales for the range. MONTO is null when no product lines
        /// exist.
        /// </summary>
        public string SalesProd(string startDate, string endDate)
        {
            return FindJson(SqlSalesProd, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns signed service-line sales for the range as MONTOSERVICIOS.
        /// </summary>
        public string SalesServ(string startDate, string endDate)
        {
            return FindJson(SqlSalesServ, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns product sales per month and description for the server-computed window, largest
        /// amounts first.
        /// </summary>
        public string SalesProdD()
        {
            return SelectJson(SqlSalesProdD, new DataParam[0]);
        }

        /// <summary>
        /// Returns product purchases per month and description for the same GETDATE()-based window.
        /// </summary>
        public string PurchasesProdD()
        {
            return SelectJson(SqlPurchasesProdD, new DataParam[0]);
        }

        /// <summary>
        /// Returns the signed invoice totals of the range in one object.
        /// </summary>
        public string TotalSales(string startDate, string endDate)
        {
            return FindJson(SqlTotalSales, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the signed discount total of the range as DESCUENTO.
        /// </summary>
        public string SalesDiscounts(string startDate, string endDate)
        {
            return FindJson(SqlSalesDiscounts, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the per-invoice signed costs of the range, keeping positive costs only.
        /// </summary>
        public string CostsProdServD(string startDate, string endDate)
        {
            return SelectJson(SqlCostsProdServD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns an array rather than an object because the SQL yields a COMISIONES row and a
        /// COSTOMES row. The two collapse into one element when they are equal.
        /// </summary>
        public string FeesCosts(string startDate, string endDate)
        {
            return SelectJson(SqlFeesCosts, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns six monthly signed purchase totals ending with the month before the current one.
        /// </summary>
        public string PurchaseLastMonths()
        {
            return SelectJson(SqlPurchaseLastMonths, new DataParam[0]);
        }

        /// <summary>
        /// Returns the number of A and B invoices in the range, as CUENTA.
        /// </summary>
        public string SalesNumber(string startDate, string endDate)
        {
            return FindJson(SqlSalesNumber, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns one object with COMICOB, COMIVTA and their TOTAL for the range.
        /// </summary>
        public string ComsnSellers(string startDate, string endDate)
        {
            return FindJson(SqlComsnSellers, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the per-document commission rows from invoices and customer documents in the
        /// range.
        /// </summary>
        public string ComsnSellersD(string startDate, string endDate)
        {
            return SelectJson(SqlComsnSellersD, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }

        /// <summary>
        /// Returns the total commission across all sellers for the range as COMISIONES_VEND. The
        /// batch loops over every seller and their invoices, so its running time grows with invoice
        /// volume.
        /// </summary>
        public string TotComsnSeller(string startDate, string endDate)
        {
            return FindJson(SqlTotComsnSeller, new DataParam[] { new DataParam("fechaini", startDate), new DataParam("fechafin", endDate) });
        }
    }
}
