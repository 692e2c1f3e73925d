-- Test data for the SQL Server stand-in (stubs/SqlServer): loaded after
-- Pelnovex.Web.Storage/sql/schema.sql. Fixed dates are in the first half of 2026 (reports are
-- tested at 2026-06-30); a few sales, purchases and payments are dated relative to GETDATE()
-- for the reports that look at the months before today. Branch '00000'. Round amounts.

SET DATEFORMAT YMD
GO

-- Customers: CLI01 and CLI02 have open receivables, CLI03 only paid ones, CLI04 none.
INSERT INTO SACLIE (CODCLIE, DESCRIP, CODSUCU, ID3, CLASE, REPRESENT, DIREC1, TELEF, EMAIL, CODVEND, CODCONV,
  TIPOCLI, ESCREDITO, LIMITECRED, DIASCRED, DESCTO, SALDO, ACTIVO, FECHAE, PAIS, ESTADO, CIUDAD, MUNICIPIO, OBSERVA)
VALUES
  ('CLI01', 'Comercial Andes', '00000', 'J-11111111-1', 'MAYOR', 'Ana Perez', 'Av. Principal 1', '0212-5550101', 'andes@example.com', 'V01', 'CONV1',
   1, 1, 5000, 30, 10, 2000, 1, '2025-01-10', 1, 1, 1, 1, 'Cliente con saldo'),
  ('CLI02', 'Distribuidora Sol', '00000', 'J-22222222-2', 'MAYOR', 'Luis Gil', 'Calle Sur 2', '0212-5550102', 'sol@example.com', 'V02', 'CONV2',
   1, 1, 3000, 30, 5, 530, 1, '2025-03-15', 1, 1, 1, 1, 'Convenio vencido'),
  ('CLI03', 'Cliente Sin Saldo', '00000', 'V-33333333', 'DETAL', NULL, 'Calle Norte 3', '0212-5550103', NULL, 'V01', NULL,
   0, 0, 0, 0, 0, 0, 1, '2025-06-01', 1, 1, 1, 1, NULL),
  ('CLI04', 'Cliente Nuevo', '00000', 'V-44444444', 'DETAL', NULL, NULL, NULL, NULL, NULL, NULL,
   0, 0, 0, 0, 0, 0, 1, '2026-06-01', 1, 1, 1, 1, NULL)
GO

-- Suppliers: five, so pages of 2 are PRV01-PRV02, PRV03-PRV04, PRV05.
INSERT INTO SAPROV (CODPROV, DESCRIP, CODSUCU, TIPOPRV, ID3, CLASE, ACTIVO, REPRESENT, DIREC1, PAIS, ESTADO, CIUDAD, MUNICIPIO,
  TELEF, EMAIL, FECHAE, OBSERVA, DIASCRED, SALDO, ESRETEN, TIPOID3, TIPOID, FECHAUC, MONTOUC, NUMEROUC)
VALUES
  ('PRV01', 'Proveedor Uno', '00000', 1, 'J-20000001-0', 'NACIONAL', 1, 'Pedro Uno', 'Zona Industrial 1', 1, 1, 1, 1,
   '0212-5551001', 'uno@example.com', '2025-02-01', 'Proveedor principal', 30, 1250, 1, 1, 1, '2026-06-10', 700, 'C0101'),
  ('PRV02', 'Proveedor Dos', '00000', 1, 'J-20000002-0', 'NACIONAL', 1, 'Maria Dos', 'Zona Industrial 2', 1, 1, 1, 1,
   '0212-5551002', 'dos@example.com', '2025-02-02', NULL, 30, 750, 0, 1, 1, '2026-03-01', 400, 'C0201'),
  ('PRV03', 'Proveedor Tres', '00000', 2, 'J-20000003-0', 'SERVICIOS', 1, NULL, 'Zona Industrial 3', 1, 1, 1, 1,
   '0212-5551003', NULL, '2025-02-03', 'Tiene anticipo', 15, -120, 0, 1, 1, NULL, 0, NULL),
  ('PRV04', 'Proveedor Cuatro', '00000', 1, 'J-20000004-0', 'NACIONAL', 1, NULL, 'Zona Industrial 4', 1, 1, 1, 1,
   '0212-5551004', NULL, '2025-02-04', NULL, 30, 160, 0, 1, 1, '2026-06-01', 120, 'CU001'),
  ('PRV05', 'Proveedor Cinco', '00000', 1, 'J-20000005-0', 'NACIONAL', 0, NULL, NULL, 1, 1, 1, 1,
   NULL, NULL, '2025-02-05', NULL, 0, 0, 0, 1, 1, '2026-01-05', 90, 'C0501')
GO

-- Agreements: CONV1 is the base one, active in 2026; CONV2 expired at the end of 2025.
INSERT INTO SACONV (CODCONV, CODSUCU, DESCRIP, AUTORI, RESPON, FECHAE, FECHAV, FRECUENCIA, FECHAUC, ESFIJO, TIPOCNV, ESBASE, ACTIVO)
VALUES
  ('CONV1', '00000', 'Convenio general 2026', 'Gerencia', 'Ana Perez', '2026-01-01', '2026-12-31', 0, NULL, 0, 1, 1, 1),
  ('CONV2', '00000', 'Convenio 2025', 'Gerencia', 'Luis Gil', '2025-01-01', '2025-12-31', 0, '2025-06-30', 0, 1, 0, 1)
GO

-- Sellers: V01 has a sales commission table (SACVEN TIPORGO 5), V02 has no SACVEN rows.
INSERT INTO SAVEND (CODVEND, DESCRIP, ACTIVO, ESCOMIPV, ESCOMIDT, ESCOMITM, ESCOMITV, ESCOMITC, ESCOMITU, ESCOMIUT)
VALUES
  ('V01', 'Vendedor Uno', 1, 1, 0, 0, 1, 0, 0, 0),
  ('V02', 'Vendedor Dos', 1, 0, 0, 0, 0, 0, 0, 0)
GO

INSERT INTO SACVEN (CODVEND, TIPORGO, NROUNICO, DESDE, HASTA, MONTO)
VALUES
  ('V01', 5, 1, 0, 1000, 1),
  ('V01', 5, 2, 1000.01, 1000000, 2)
GO

INSERT INTO SADEPO (CODUBIC, DESCRIP, CODSUCU, CLASE, ACTIVO, REPRESENT, DIREC1, TELEF, PAIS, ESTADO, CIUDAD, MUNICIPIO, ESVIRTUAL, PRINTER)
VALUES
  ('DEP1', 'Deposito Principal', '00000', 'PRINCIPAL', 1, 'Jose Rios', 'Galpon 1', '0212-5552001', 1, 1, 1, 1, 0, 'LPT1'),
  ('DEP2', 'Deposito Secundario', '00000', 'AUXILIAR', 1, NULL, 'Galpon 2', NULL, 1, 1, 1, 1, 0, NULL)
GO

-- Items.
INSERT INTO SAINSTA (CODINST) VALUES (1), (2)
GO

INSERT INTO SAPROD (CodProd, Descrip, Refere, CodInst, Marca, Unidad, UndEmpaq, CantEmpaq, Precio1, Precio2, Precio3,
  PrecioU1, PrecioU2, PrecioU3, CostAct, CostPro, CostAnt, Existen, ExUnidad, Compro, Pedido,
  EsEnser, DEsLote, DEsSeri, EsEmpaque, EsExento, DEsComp, Activo)
VALUES
  ('P001', 'Producto Uno', 'REF-P001', 1, 'Marca A', 'UND', NULL, 0, 100, 95, 90, 0, 0, 0, 60, 60, 55, 50, 0, 5, 0, 0, 0, 0, 0, 0, 0, 1),
  ('P002', 'Producto Dos', 'REF-P002', 1, 'Marca A', 'CAJA', 'UND', 10, 100, 95, 90, 12, 11, 10, 62, 62, 60, 20, 10, 0, 0, 0, 1, 0, 1, 0, 0, 1),
  ('P003', 'Producto Tres', 'REF-P003', 1, 'Marca B', 'UND', NULL, 0, 50, 48, 45, 0, 0, 0, 30, 30, 30, 40, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1),
  ('P004', 'Mueble Oficina', 'REF-P004', 2, 'Marca C', 'UND', NULL, 0, 300, 290, 280, 0, 0, 0, 200, 200, 200, 3, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1),
  ('P005', 'Kit Combo', 'REF-P005', 1, NULL, 'KIT', NULL, 0, 250, 240, 230, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1),
  ('P006', 'Impresora Serial', 'REF-P006', 1, 'Marca D', 'UND', NULL, 0, 250, 240, 230, 0, 0, 0, 150, 150, 150, 3, 0, 0, 0, 0, 0, 1, 0, 0, 0, 1)
GO

-- Stock per deposit: P002 has none in DEP2; P005 (composite) has no SAEXIS rows.
INSERT INTO SAEXIS (CodProd, CodUbic, Existen, ExUnidad, CantPed, UnidPed, CantCom, UnidCom)
VALUES
  ('P001', 'DEP1', 40, 0, 0, 0, 5, 0),
  ('P001', 'DEP2', 10, 0, 0, 0, 0, 0),
  ('P002', 'DEP1', 20, 10, 0, 0, 0, 0),
  ('P002', 'DEP2', 0, 0, 0, 0, 0, 0),
  ('P003', 'DEP1', 40, 0, 0, 0, 0, 0),
  ('P004', 'DEP1', 3, 0, 0, 0, 0, 0),
  ('P006', 'DEP1', 3, 0, 0, 0, 0, 0)
GO

-- Lots of P002 (NroUnico 1 and 2).
INSERT INTO SALOTE (CodProd, CodUbic, NroLote, Precio1, Precio2, Precio3, PrecioU1, PrecioU2, PrecioU3, Costo, Cantidad, CantidadU, FechaE, FechaV)
VALUES
  ('P002', 'DEP1', 'L-001', 100, 95, 90, 12, 11, 10, 60, 12, 0, '2026-01-10', '2027-01-10'),
  ('P002', 'DEP1', 'L-002', 105, 100, 95, 13, 12, 11, 65, 8, 10, '2026-03-01', '2027-03-01')
GO

INSERT INTO SASERI (CodProd, CodUbic, NroSerial)
VALUES ('P006', 'DEP1', 'SN-0001'), ('P006', 'DEP1', 'SN-0002'), ('P006', 'DEP1', 'SN-0003')
GO

INSERT INTO SAPART (CodProd, CodAlte, Cantidad, EsServ)
VALUES ('P005', 'P001', 2, 0), ('P005', 'S001', 1, 1)
GO

INSERT INTO SASERV (CodServ, Descrip, Refere, Precio1, Precio2, Precio3, PrecioI1, PrecioI2, PrecioI3, Costo, EsExento, EsPorComi, Comision, Activo, UsaServ)
VALUES
  ('S001', 'Servicio Tecnico', 'REF-S001', 100, 90, 80, 116, 104.4, 92.8, 30, 0, 1, 10, 1, 1),
  ('S002', 'Instalacion', 'REF-S002', 50, 45, 40, 58, 52.2, 46.4, 20, 0, 0, 5, 1, 0)
GO

-- Taxes: RIV75 and RISLR are active withholdings; RIV00 is an inactive one.
INSERT INTO SATAXES (CODTAXS, DESCRIP, MTOTAX, ACTIVO, ESPORCT, ESCOSTO, ESLIBROI, ESPARTIC, TIPOIVA, ESTAXVENTA, ESTAXCOMPRA, ESFIJO, ESRETEN, CODOPER, MONTOMAX, SUSTRAENDO)
VALUES
  ('IVA', 'Impuesto al valor agregado', 16, 1, 1, 0, 1, 0, 1, 1, 1, 0, 0, NULL, 0, 0),
  ('ILT', 'Impuesto a licores', 2, 1, 1, 0, 0, 1, 0, 1, 1, 0, 0, NULL, 0, 0),
  ('RIV75', 'Retencion IVA 75%', 75, 1, 1, 0, 1, 0, 0, 1, 1, 0, 1, 'OP-RET', 0, 0),
  ('RISLR', 'Retencion ISLR 2%', 2, 1, 1, 0, 0, 0, 0, 0, 1, 0, 1, 'OP-ISLR', 1000, 20),
  ('RIV00', 'Retencion inactiva', 100, 0, 1, 0, 0, 0, 0, 1, 1, 0, 1, NULL, 0, 0)
GO

-- P001 has two taxes.
INSERT INTO SATAXPRD (CodProd, CodTaxs, Monto, EsPorct)
VALUES ('P001', 'IVA', 16, 1), ('P001', 'ILT', 2, 1), ('P002', 'IVA', 16, 1), ('P003', 'IVA', 16, 1), ('P004', 'IVA', 16, 1), ('P006', 'IVA', 16, 1)
GO

INSERT INTO SATAXSRV (CodServ, CodTaxs, Monto, EsPorct) VALUES ('S001', 'IVA', 16, 1)
GO

INSERT INTO SACODBAR (CodProd, CodAlte) VALUES ('P001', '7590000000011'), ('P001', 'P001-ALT'), ('P002', '7590000000028')
GO

INSERT INTO SAMECA (CODMECA, MONTO) VALUES ('MEC1', 5)
GO

INSERT INTO SACMEC (CODMECA, NROUNICO, MONTO) VALUES ('MEC1', 1, 10), ('MEC1', 2, 8), ('MEC1', 3, 6)
GO

-- Branch data: configuration, correlatives (numbers 8 digits long), stations (Ecuador).
INSERT INTO SACONF (CODSUCU, COSTOMES, NROESTABLE) VALUES ('00000', 1500, '001')
GO

INSERT INTO SACORRELSIS (CodSucu, FieldName, ValueStr, ValueInt)
VALUES
  ('00000', 'LenCorrel', NULL, 8),
  ('00000', 'PrxFact', '', 5),
  ('00000', 'PrxDevVta', 'DV', 3),
  ('00000', 'PrxPedido', 'PE', 2),
  ('00000', 'PrxFactEs', 'FE', 2),
  ('00000', 'PrxOrdenC', 'OC', 1),
  ('00000', 'PrxCargo', 'CG', 2),
  ('00000', 'PrxDesc', 'DS', 3)
GO

INSERT INTO SAESTA (CODSUCU, AUTSRI, FECHASRI, PTOEMISION)
VALUES ('00000', '1234567890', '2026-12-31', '001'), ('00000', '1234567891', '2026-12-31', '002')
GO

-- Sales documents. A = invoice, B = return (Signo -1), G = waiting invoice, E = order.
-- FR0001/FR0002 are dated 2 and 4 months before today.
INSERT INTO SAFACT (CodSucu, TipoFac, NumeroD, Signo, CodClie, CodVend, CodUsua, CodEsta, CodConv, Descrip, ID3, FechaE, FechaI, FechaT, FechaV,
  Monto, MtoTax, Descto1, Fletes, TGravable, RetenIVA, MtoTotal, Contado, Credito, CancelE, CancelC,
  CostoPrd, CostoSrv, TotalPrd, TotalSrv, MtoComiVta, MtoComiCob, NumeroT, Notas1)
VALUES
  ('00000', 'A', 'FA0001', 1, 'CLI01', 'V01', '001', 'EST1', 'CONV1', 'Comercial Andes', 'J-11111111-1', '2026-01-15 10:00:00', '2026-01-15 10:00:00', '2026-01-15 10:00:00', '2026-02-14',
   1000, 160, 0, 0, 1000, 0, 1160, 1160, 0, 1160, 0, 600, 0, 1000, 0, 20, 0, NULL, 'Contado'),
  ('00000', 'A', 'FA0002', 1, 'CLI02', 'V01', '001', 'EST1', 'CONV2', 'Distribuidora Sol', 'J-22222222-2', '2026-02-10 11:00:00', '2026-02-10 11:00:00', '2026-02-10 11:00:00', '2026-03-12',
   500, 80, 0, 0, 500, 60, 580, 0, 520, 0, 0, 240, 30, 400, 100, 10, 5, 'RET0001', 'Credito con retencion'),
  ('00000', 'A', 'FA0003', 1, 'CLI01', 'V02', '001', 'EST1', 'CONV1', 'Comercial Andes', 'J-11111111-1', '2026-03-05 09:30:00', '2026-03-05 09:30:00', '2026-03-05 09:30:00', '2026-04-04',
   2000, 312, 100, 50, 1950, 0, 2262, 1000, 1262, 500, 500, 1200, 0, 2000, 0, 40, 0, NULL, NULL),
  ('00000', 'B', 'DV0001', -1, 'CLI01', 'V01', '001', 'EST1', 'CONV1', 'Comercial Andes', 'J-11111111-1', '2026-03-20 15:00:00', '2026-03-20 15:00:00', '2026-03-20 15:00:00', NULL,
   200, 32, 0, 0, 200, 0, 232, 232, 0, 232, 0, 120, 0, 200, 0, 0, 0, NULL, 'Devolucion de FA0001'),
  ('00000', 'G', 'FE0001', 1, 'CLI02', 'V02', '001', 'EST1', NULL, 'Distribuidora Sol', 'J-22222222-2', '2026-04-10 08:00:00', '2026-04-10 08:00:00', '2026-04-10 08:00:00', '2026-05-10',
   300, 48, 0, 0, 300, 0, 348, 0, 348, 0, 0, 0, 0, 300, 0, 0, 0, NULL, 'Factura en espera'),
  ('00000', 'E', 'PE0001', 1, 'CLI01', 'V01', '001', 'EST1', NULL, 'Comercial Andes', 'J-11111111-1', '2026-04-12 08:00:00', '2026-04-12 08:00:00', '2026-04-12 08:00:00', '2026-05-12',
   500, 80, 0, 0, 500, 0, 580, 0, 580, 0, 0, 0, 0, 500, 0, 0, 0, NULL, 'Pedido'),
  ('00000', 'A', 'FR0001', 1, 'CLI02', 'V02', '001', 'EST1', NULL, 'Distribuidora Sol', 'J-22222222-2', DATEADD(MM, -2, GETDATE()), DATEADD(MM, -2, GETDATE()), DATEADD(MM, -2, GETDATE()), DATEADD(MM, -1, GETDATE()),
   700, 112, 0, 0, 700, 0, 812, 0, 812, 0, 0, 420, 0, 700, 0, 0, 0, NULL, NULL),
  ('00000', 'A', 'FR0002', 1, 'CLI01', 'V01', '001', 'EST1', NULL, 'Comercial Andes', 'J-11111111-1', DATEADD(MM, -4, GETDATE()), DATEADD(MM, -4, GETDATE()), DATEADD(MM, -4, GETDATE()), DATEADD(MM, -3, GETDATE()),
   900, 144, 0, 0, 900, 0, 1044, 1044, 0, 1044, 0, 540, 0, 900, 0, 0, 0, NULL, NULL)
GO

INSERT INTO SAITEMFAC (CodSucu, TipoFac, NumeroD, NroLinea, NroLineaC, CodItem, CodUbic, CodVend, CodMeca, Descrip1, Signo, EsServ, UsaServ,
  FechaE, CantMayor, Cantidad, Precio, Costo, TotalItem)
VALUES
  ('00000', 'A', 'FA0001', 1, 0, 'P001', 'DEP1', 'V01', NULL, 'Producto Uno', 1, 0, 0, '2026-01-15 10:00:00', 1, 10, 100, 60, 1000),
  ('00000', 'A', 'FA0002', 1, 0, 'P002', 'DEP1', 'V01', NULL, 'Producto Dos', 1, 0, 0, '2026-02-10 11:00:00', 1, 4, 100, 60, 400),
  ('00000', 'A', 'FA0002', 2, 0, 'S001', 'DEP1', 'V01', 'MEC1', 'Servicio Tecnico', 1, 1, 1, '2026-02-10 11:00:00', 1, 1, 100, 30, 100),
  ('00000', 'A', 'FA0003', 1, 0, 'P001', 'DEP1', 'V02', NULL, 'Producto Uno', 1, 0, 0, '2026-03-05 09:30:00', 1, 10, 100, 60, 1000),
  ('00000', 'A', 'FA0003', 2, 0, 'P003', 'DEP1', 'V02', NULL, 'Producto Tres', 1, 0, 0, '2026-03-05 09:30:00', 1, 20, 50, 30, 1000),
  ('00000', 'B', 'DV0001', 1, 0, 'P001', 'DEP1', 'V01', NULL, 'Producto Uno', -1, 0, 0, '2026-03-20 15:00:00', 1, 2, 100, 60, 200),
  ('00000', 'G', 'FE0001', 1, 0, 'P003', 'DEP1', 'V02', NULL, 'Producto Tres', 1, 0, 0, '2026-04-10 08:00:00', 1, 6, 50, 30, 300),
  ('00000', 'E', 'PE0001', 1, 0, 'P001', 'DEP1', 'V01', NULL, 'Producto Uno', 1, 0, 0, '2026-04-12 08:00:00', 1, 5, 100, 60, 500),
  ('00000', 'A', 'FR0001', 1, 0, 'P003', 'DEP1', 'V02', NULL, 'Producto Tres', 1, 0, 0, DATEADD(MM, -2, GETDATE()), 1, 14, 50, 30, 700),
  ('00000', 'A', 'FR0002', 1, 0, 'P001', 'DEP1', 'V01', NULL, 'Producto Uno', 1, 0, 0, DATEADD(MM, -4, GETDATE()), 1, 9, 100, 60, 900)
GO

-- FS0001, alone in December 2025: two service lines and a second discount.
INSERT INTO SAFACT (CodSucu, TipoFac, NumeroD, Signo, CodClie, CodVend, CodUsua, CodEsta, Descrip, FechaE, FechaV,
  Monto, Descto2, MtoTotal, Contado, CancelE, CostoSrv, TotalSrv, MtoComiVta, MtoComiCob)
VALUES ('00000', 'A', 'FS0001', 1, 'CLI03', 'V01', '001', 'EST1', 'Cliente Sin Saldo', '2025-12-15 10:00:00', '2025-12-15',
  150, 10, 140, 140, 140, 50, 150, 6, 4)
GO

INSERT INTO SAITEMFAC (CodSucu, TipoFac, NumeroD, NroLinea, NroLineaC, CodItem, CodUbic, CodVend, Descrip1, Signo, EsServ, FechaE, CantMayor, Cantidad, Precio, Costo, TotalItem)
VALUES
  ('00000', 'A', 'FS0001', 1, 0, 'S001', 'DEP1', 'V01', 'Servicio Tecnico', 1, 1, '2025-12-15 10:00:00', 1, 1, 100, 30, 100),
  ('00000', 'A', 'FS0001', 2, 0, 'S002', 'DEP1', 'V01', 'Instalacion', 1, 1, '2025-12-15 10:00:00', 1, 1, 50, 20, 50)
GO

INSERT INTO SATAXVTA (CodSucu, TipoFac, NumeroD, CodTaxs, TGravable, MtoTax, Monto)
VALUES
  ('00000', 'A', 'FA0001', 'IVA', 1000, 16, 160),
  ('00000', 'A', 'FA0002', 'IVA', 500, 16, 80),
  ('00000', 'A', 'FA0003', 'IVA', 1950, 16, 312)
GO

INSERT INTO SATAXITF (CodSucu, TipoFac, NumeroD, NroLinea, NroLineaC, CodItem, CodTaxs, TGravable, MtoTax, Monto)
VALUES
  ('00000', 'A', 'FA0001', 1, 0, 'P001', 'IVA', 1000, 16, 160),
  ('00000', 'A', 'FA0002', 1, 0, 'P002', 'IVA', 400, 16, 64),
  ('00000', 'A', 'FA0002', 2, 0, 'S001', 'IVA', 100, 16, 16)
GO

INSERT INTO SACLPR (CodClie, CodItem) VALUES ('CLI01', 'P001'), ('CLI01', 'P003'), ('CLI02', 'P002'), ('CLI02', 'S001')
GO

-- Purchases. H = purchase invoice, I = purchase return (Signo -1); CR0001 is dated 2 months before today.
INSERT INTO SACOMP (CodSucu, TipoCom, NumeroD, CodProv, Signo, CodUsua, Descrip, FechaE, FechaV,
  Monto, MtoTax, TGravable, RetenIVA, MtoTotal, Contado, Credito, CancelE, TotalPrd)
VALUES
  ('00000', 'H', 'CO0001', 'PRV01', 1, '001', 'Proveedor Uno', '2026-01-20', '2026-02-19', 800, 128, 800, 96, 928, 0, 832, 0, 800),
  ('00000', 'H', 'CO0002', 'PRV02', 1, '001', 'Proveedor Dos', '2026-03-10', '2026-04-09', 1500, 240, 1500, 0, 1740, 1740, 0, 1740, 1500),
  ('00000', 'I', 'CO0003', 'PRV01', -1, '001', 'Proveedor Uno', '2026-04-05', NULL, 100, 16, 100, 0, 116, 116, 0, 116, 100),
  ('00000', 'H', 'CR0001', 'PRV03', 1, '001', 'Proveedor Tres', DATEADD(MM, -2, GETDATE()), DATEADD(MM, -1, GETDATE()), 600, 96, 600, 0, 696, 0, 696, 0, 600)
GO

INSERT INTO SAITEMCOM (CodSucu, TipoCom, NumeroD, CodProv, NroLinea, NroLineaC, CodItem, CodUbic, Descrip1, Signo, FechaE, CantMayor, Cantidad, Costo, TotalItem)
VALUES
  ('00000', 'H', 'CO0001', 'PRV01', 1, 0, 'P001', 'DEP1', 'Producto Uno', 1, '2026-01-20', 1, 10, 60, 600),
  ('00000', 'H', 'CO0001', 'PRV01', 2, 0, 'P003', 'DEP1', 'Producto Tres', 1, '2026-01-20', 1, 10, 20, 200),
  ('00000', 'H', 'CO0002', 'PRV02', 1, 0, 'P002', 'DEP1', 'Producto Dos', 1, '2026-03-10', 1, 25, 60, 1500),
  ('00000', 'I', 'CO0003', 'PRV01', 1, 0, 'P003', 'DEP1', 'Producto Tres', -1, '2026-04-05', 1, 5, 20, 100),
  ('00000', 'H', 'CR0001', 'PRV03', 1, 0, 'P001', 'DEP1', 'Producto Uno', 1, DATEADD(MM, -2, GETDATE()), 1, 10, 40, 400),
  ('00000', 'H', 'CR0001', 'PRV03', 2, 0, 'P003', 'DEP1', 'Producto Tres', 1, DATEADD(MM, -2, GETDATE()), 1, 10, 20, 200)
GO

INSERT INTO SATAXCOM (CodSucu, TipoCom, NumeroD, CodProv, CodTaxs, TGravable, MtoTax, Monto)
VALUES ('00000', 'H', 'CO0001', 'PRV01', 'IVA', 800, 16, 128), ('00000', 'H', 'CO0002', 'PRV02', 'IVA', 1500, 16, 240)
GO

INSERT INTO SAPVPR (CodProv, CodItem) VALUES ('PRV01', 'P001'), ('PRV01', 'P003'), ('PRV02', 'P002')
GO

-- Receivables (NROUNICO 1..13 in this order). SALDO > 0 = open; SALDOACT = the customer's balance
-- after the row (open SALDO up to that FECHAE, advances subtracted).
-- Aging at 2026-06-30 by FECHAV: A0001 -15 days, A0002 15, ND001 45, G0001 75, A0003 122, C0001 1, G0002 -41.
INSERT INTO SAACXC (CODCLIE, TIPOCXC, NUMEROD, DOCUMENT, CODVEND, CODOPER, FECHAE, FECHAV,
  MONTO, MONTONETO, MTOTAX, BASEIMPO, RETENIVA, COMISION, SALDO, SALDOACT, AFECTAVTA, ESLIBROI, FROMTRAN)
VALUES
  ('CLI01', '60', 'G0001', 'Giro 1/1 factura A0000', 'V01', 'OP-GIRO', '2026-03-16', '2026-04-16', 300, 300, 0, 0, 0, 0, 300, 300, 0, 0, 0),
  ('CLI01', '20', 'ND001', 'Nota de debito intereses', 'V01', NULL, '2026-04-16', '2026-05-16', 200, 200, 0, 200, 0, 0, 200, 500, 1, 0, 0),
  ('CLI01', '10', 'A0002', 'Factura A0002', 'V01', NULL, '2026-05-16', '2026-06-15', 500, 500, 0, 500, 0, 0, 500, 1000, 0, 0, 0),
  ('CLI01', '31', 'NC001', 'Nota de credito descuento', 'V01', NULL, '2026-05-20', '2026-05-20', 50, 50, 0, 50, 0, 0, 0, 1000, 1, 0, 0),
  ('CLI01', '81', 'RT001', 'Retencion IVA A0002', 'V01', NULL, '2026-06-05', '2026-06-05', 24, 0, 0, 0, 24, 0, 0, 1000, 0, 1, 0),
  ('CLI01', '10', 'A0001', 'Factura A0001', 'V01', NULL, '2026-06-20', '2026-07-15', 1000, 1000, 0, 1000, 0, 0, 1000, 2000, 0, 0, 0),
  ('CLI02', '10', 'A0003', 'Factura A0003', 'V02', NULL, '2026-01-29', '2026-02-28', 400, 400, 0, 400, 0, 0, 400, 400, 0, 0, 0),
  ('CLI02', '10', 'A0004', 'Factura A0004', 'V02', NULL, '2026-02-10', '2026-03-10', 250, 250, 0, 250, 0, 0, 0, 400, 0, 0, 0),
  ('CLI02', '50', 'AD001', 'Adelanto de cliente', 'V02', NULL, '2026-05-05', '2026-05-05', 120, 120, 0, 0, 0, 0, 120, 280, 0, 0, 0),
  ('CLI02', '70', 'C0001', 'Cuota 1/1', 'V02', NULL, '2026-06-01', '2026-06-29', 100, 100, 0, 100, 0, 0, 100, 380, 0, 0, 0),
  ('CLI02', '60', 'G0002', 'Giro 1/1 factura A0003', 'V02', 'OP-GIRO', '2026-06-10', '2026-08-10', 150, 150, 0, 0, 0, 0, 150, 530, 0, 0, 0),
  ('CLI03', '10', 'A0005', 'Factura A0005', 'V01', NULL, '2026-03-01', '2026-03-31', 600, 600, 0, 600, 0, 5, 0, 0, 0, 0, 0),
  ('CLI03', '41', 'PG001', 'Pago factura A0005', 'V01', NULL, '2026-03-20', '2026-03-20', 600, 600, 0, 600, 0, 0, 0, 0, 0, 0, 1)
GO

-- Payables (NROUNICO 1..12 in this order). Aging at 2026-06-30 by FECHAV: C0101 -10, C0102 20, GP001 60,
-- NC101 46, C0201 81, GP002 140, CU001 0. RV001 is a 'REVERSO RETENCION I.V.A' row.
INSERT INTO SAACXP (CODPROV, TIPOCXP, NUMEROD, DESCRIP, DOCUMENT, FECHAE, FECHAV, MONTO, MTOTAX, RETENIVA, SALDO, SALDOACT, ESLIBROI)
VALUES
  ('PRV01', '81', 'RT101', 'Proveedor Uno', 'Retencion IVA compra CO0001', '2026-02-15', '2026-02-15', 12, 0, 12, 0, 0, 1),
  ('PRV01', '60', 'GP001', 'Proveedor Uno', 'Giro 1/1 compra C0100', '2026-04-01', '2026-05-01', 250, 0, 0, 250, 250, 0),
  ('PRV01', '10', 'C0102', 'Proveedor Uno', 'Compra C0102', '2026-05-01', '2026-06-10', 300, 0, 0, 300, 550, 0),
  ('PRV01', '10', 'C0101', 'Proveedor Uno', 'Compra C0101', '2026-06-10', '2026-07-10', 700, 0, 0, 700, 1250, 0),
  ('PRV02', '60', 'GP002', 'Proveedor Dos', 'Giro 1/1 compra C0200', '2026-01-10', '2026-02-10', 350, 0, 0, 350, 350, 0),
  ('PRV02', '10', 'C0202', 'Proveedor Dos', 'Compra C0202', '2026-02-01', '2026-03-03', 180, 0, 0, 0, 350, 0),
  ('PRV02', '10', 'C0201', 'Proveedor Dos', 'Compra C0201', '2026-03-01', '2026-04-10', 400, 0, 0, 400, 750, 0),
  ('PRV03', '50', 'AP001', 'Proveedor Tres', 'Anticipo a proveedor', '2026-02-20', '2026-02-20', 200, 0, 0, 200, -200, 0),
  ('PRV03', '30', 'NC101', 'Proveedor Tres', 'Nota de credito proveedor', '2026-05-15', '2026-05-15', 80, 0, 0, 80, -120, 0),
  ('PRV04', '10', 'RV001', 'Proveedor Cuatro', 'REVERSO RETENCION I.V.A. C0401', '2026-05-25', '2026-06-15', 40, 0, 0, 40, 40, 0),
  ('PRV04', '70', 'CU001', 'Proveedor Cuatro', 'Cuota 1/2 compra C0401', '2026-06-01', '2026-06-30', 120, 0, 0, 120, 160, 0),
  ('PRV05', '10', 'C0501', 'Proveedor Cinco', 'Compra C0501', '2026-01-05', '2026-02-04', 90, 0, 0, 0, 0, 0)
GO

-- Customer payments; the ESRETEN = 1 row is a withholding and is left out by the reports.
INSERT INTO SAPAGCXC (TIPOCXC, FECHAE, MONTO, ESRETEN)
VALUES
  ('10', '2026-02-25', 250, 0),
  ('10', '2026-03-20', 600, 0),
  ('20', '2026-04-10', 100, 0),
  ('70', '2026-05-15', 50, 0),
  ('10', '2026-06-05', 24, 1),
  ('10', DATEADD(MM, -2, GETDATE()), 300, 0),
  ('10', DATEADD(MM, -4, GETDATE()), 200, 0)
GO

-- Inventory operations: P = release (descargo), O = charge (cargo).
INSERT INTO SAOPEI (TIPOOPI, NUMEROD, CODOPER, USOMAT, FECHAE, MONTO)
VALUES
  ('P', 'DS0001', 'OP01', 'Consumo interno', '2026-02-05', 75),
  ('P', 'DS0002', NULL, 'Muestras', '2026-04-22', 25),
  ('O', 'CG0001', 'OP02', 'Ajuste de entrada', '2026-03-01', 500)
GO

INSERT INTO SATARJ (CODTARJ, DESCRIP, CLASE, ACTIVO, IMPUESTO, DIASDIF, BASERETEN, RETENIVA)
VALUES
  ('TDC01', 'Tarjeta de credito', 'CREDITO', 1, 0, 2, 0, 0),
  ('TDD01', 'Tarjeta de debito', 'DEBITO', 1, 0, 1, 0, 0),
  ('TDC02', 'Tarjeta retirada', 'CREDITO', 0, 0, 0, 0, 0)
GO

-- Banks and deferred movements (MONTO < 0 = debit).
INSERT INTO SBBANC (CODBANC, DESCRIPCION, MONEDA, TDC, SALDOACT, SALDOC1)
VALUES
  ('BAN01', 'Banco Uno', 'BS', 0, 5000, 4800),
  ('BAN02', 'Banco Dos', 'BS', 1, 3000, 3000),
  ('BAN03', 'Banco Dolar', 'USD', 2, 1000, 1000)
GO

INSERT INTO SBDIFE (CODBANC, DESCRIPCION, DOCUMENTO, FECHALIB, CDCD, TIPOOPE, TIPOPGO, DESCPGO, DCTOPGO, MONTO)
VALUES
  ('BAN01', 'Cheque a proveedor', 'CH-001', '2026-07-05', 0, 'CHQ', 'CHEQUE', 'Pago PRV01', 'C0101', -200),
  ('BAN01', 'Deposito diferido', 'DP-001', '2026-07-10', 1, 'DEP', 'DEPOSITO', 'Cobro CLI01', 'A0001', 500),
  ('BAN02', 'Nota de debito', 'ND-001', '2026-06-20', 3, 'NDB', 'DEBITO', 'Comision bancaria', NULL, -100),
  ('BAN02', 'Nota de credito', 'NC-001', '2026-07-02', 2, 'NCR', 'CREDITO', 'Intereses', NULL, 300)
GO

-- Sales statistics per product and period (yyyymm).
INSERT INTO SAEPRD (CODPROD, PERIODO, CNTVENTAS, MTOVENTAS)
VALUES
  ('P001', '202512', 5, 500),
  ('P001', '202601', 10, 1000),
  ('P001', '202603', 8, 800),
  ('P002', '202602', 4, 400),
  ('P003', '202603', 20, 1000)
GO

-- Additional-field definitions (operations 330/370 = invoice and its lines, 331 = return).
INSERT INTO SAFLDSADD (TblName, CodTbl, TipoCpo, NroOper, NumGrp, AliasGrp, NombCpo, AliasCpo, Longitud, Requerido, ColOrder)
VALUES
  ('SAFACT_01', 1, 1, 330, 1, 'Datos de despacho', 'Campo1', 'Transportista', 30, 0, 1),
  ('SAFACT_01', 1, 2, 330, 1, 'Datos de despacho', 'Campo2', 'Bultos', 10, 1, 2),
  ('SAITEMFAC_01', 2, 3, 370, 2, 'Datos del renglon', 'CampoI', 'Peso', 10, 0, 1),
  ('SAFACT_02', 3, 1, 331, 1, 'Devolucion', 'Motivo', 'Motivo', 60, 1, 1)
GO

-- The additional-field tables of the invoice that those definitions name.
CREATE TABLE SAFACT_01 (CodSucu VARCHAR(10) NOT NULL, TipoFac VARCHAR(1) NOT NULL, NumeroD VARCHAR(20) NOT NULL, Campo1 VARCHAR(30) NULL, Campo2 INT NULL)
GO
CREATE TABLE SAITEMFAC_01 (CodSucu VARCHAR(10) NOT NULL, TipoFac VARCHAR(1) NOT NULL, NumeroD VARCHAR(20) NOT NULL, NroLinea INT NOT NULL, NroLineaC INT NOT NULL DEFAULT 0, CodItem VARCHAR(15) NULL, CampoI DECIMAL(28,4) NULL)
GO

-- Users: the level is SData1[192] + SData2[76], trimmed: '001' -> '05', '002' -> '7'.
INSERT INTO SSUSRS (CodUsua, SData1, SData2, SData3)
VALUES
  ('001', 'SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS0SSSSSSS', 'NNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNN5NNN', 'Administrador'),
  ('002', 'SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS SSSSSSS', 'NNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNNN7NNN', 'Ventas')
GO

-- Parameters by key: user '_U_001' (module 1, parameter 1), user '_U_002' (module 0, parameter 0:
-- the login), level '_N_05' and '_N_7' (module 2, parameter 3), station and general keys.
-- Rol reads SSPARD with the key of the SSPARM row it found.
INSERT INTO SSPARM (CodParm, Modulo, Parametro, Activo, Clave)
VALUES
  ('_U_001', 1, 1, 1, 0),
  ('_U_002', 0, 0, 0, 1),
  ('_N_05', 2, 3, 1, 1),
  ('_N_7', 2, 3, 0, 0),
  ('_ESTACION', 1001, 1, 1, 1),
  ('_GENERAL', 5001, 1, 0, 1)
GO

INSERT INTO SSPARD (CodParm, Modulo, Parametro, NoData, IData, SData, FData)
VALUES
  ('_U_001', 1, 1, 1, 25, NULL, 0),
  ('_U_001', 1, 1, 2, 0, 'Texto del usuario', 0),
  ('_U_001', 1, 1, 3, 0, NULL, 12.5),
  ('_U_001', 2, 3, 1, 7, NULL, 0),
  ('_U_001', 2, 3, 2, 0, 'Dato del modulo 2 por clave de usuario', 0),
  ('_U_001', 2, 3, 3, 0, NULL, 3.75),
  ('_N_05', 2, 3, 1, 99, NULL, 0),
  ('_N_05', 2, 3, 2, 0, 'Dato bajo la clave de nivel', 0),
  ('_N_05', 2, 3, 3, 0, NULL, 99.99),
  ('_N_7', 2, 3, 1, 0, 'Texto del nivel 7', 0),
  ('_N_7', 2, 3, 2, 4, NULL, 0)
GO
