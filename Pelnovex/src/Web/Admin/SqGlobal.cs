/*
 * Holds the admin web layer's compile-time constants in one static class: application and taxpayer
 * ids, version and licence parts, field lengths, char codes for document and operation types, tax
 * defaults, commission and third-party ids, the names of tables, views, functions, procedures and
 * triggers, and the names of columns. There are no methods and no state; every member is a public
 * const read as SqGlobal.Name. C# copies const values into each assembly that uses them at compile
 * time, so a changed value reaches other assemblies only after they are rebuilt. Most string
 * values are database object or column names and must match those objects character for character.
 */
namespace Pelnovex.Web.Admin {
/// <summary>
/// Variables y atributos de uso Global
/// </summary>
    public static class SqGlobal
    {
    // nombre de la aplicacion
    public const string Apps     = "ADME.ENTP.SLBS";
    
    // definicion de tipo de contribuyente..
    public const int    IdAdmin=1;
    /// <summary>
    /// The three taxpayer-type ids are not consecutive, so any code that stores or compares them
    /// must use these exact values and must not treat them as a range.
    /// </summary>
    public const int    IdEnterprise=4;
    /// <summary>
    /// With IdAdmin at 1, a loop from IdAdmin to IdSmallB would step through 20 values, and only
    /// three of them are defined here.
    /// </summary>
    public const int    IdSmallB=20;

    // # de version del programa
    public const int    nuVerMayor  = 8;
    public const int    nuVerMenor  = 8;
    /// <summary>
    /// Compare versions part by part, starting from Mayor. Compared as text, "8.8.3" would sort
    /// after "8.10.0", because the character '8' is greater than '1'.
    /// </summary>
    public const int    nuVerRelease= 3;
    /// <summary>
    /// nuVerExtra is 0, so a four-part rendering ends in .0.
    /// </summary>
    public const int    nuVerExtra  = 0;

    // fecha de expiracion de licencia
    public const int    veLICDay=30;
    /// <summary>
    /// The licence expiry is split into day, month and year ints because a C# const cannot hold a
    /// DateTime. A caller that builds one with new DateTime(veLICYear, veLICMonth, veLICDay) gets
    /// ArgumentOutOfRangeException if the parts do not form a real calendar day.
    /// </summary>
    public const int    veLICMonth=6;
    /// <summary>
    /// The year is written as a full four-digit value, not an offset, so it can go straight into
    /// the DateTime constructor, which accepts years 1 through 9999.
    /// </summary>
    public const int    veLICYear =2015;

    // default codigo de cuentas
    public const int    LCodCta=30;

    // default codigo y Nombre y nro can caracteres
    public const int     LenCodT=35;
    /// <summary>
    /// LenNom, 60, is 25 more than LenCodT, 35. Any text cut to LenCodT characters therefore also
    /// fits within LenNom.
    /// </summary>
    public const int     LenNom=60;
    
    // tipos de facturas y articulos
    public const char    _FA='A'; // factura de Venta
    /// <summary>
    /// Each type is a single char, so it can serve as a case label in a switch and be compared with
    /// ==. 'B' is one more than _FA's 'A', so _DE - _FA evaluates to the int 1.
    /// </summary>
    public const char    _DE='B'; // devolucion de venta
    public const char    _NE='C'; // nota de entrega
    public const char    _DN='D'; // devolucion de entrega
    /// <summary>
    /// The document codes run without gaps from 'A' (_FA) to 'M' (_CE), thirteen codes in all. _CE
    /// - _FA gives 12, one less than the count.
    /// </summary>
    public const char    _PE='E'; // pedido
    public const char    _PR='F'; // presupuesto
    public const char    _FE='G'; // factura de consignacion
    public const char    _CO='H'; // compra
    public const char    _DC='I'; // devolucion de compra
    public const char    _NP='J'; // nota de recepcion
    public const char    _ND='K'; // devolucion de recepcion
    public const char    _OC='L'; // orden de compra
    /// <summary>
    /// _CE closes the 'A'..'M' run, and the internal operation codes carry on straight from 'N'. A
    /// test c &gt;= _FA &amp;&amp; c &lt;= _CE therefore matches document types and never an
    /// operation code.
    /// </summary>
    public const char    _CE='M'; // carga de inventario

    /// <summary>
    /// 'S' falls outside the 'A'..'M' run used by the other document types in this group.
    /// </summary>
    public const char    _CZ='S'; // cierre x

    // definicion de tipo de operaciones internas
    public const char    _OpT='N'; // Transaccion
    /// <summary>
    /// The five internal operation codes run from 'N' to 'R' with no gaps. They sit after the
    /// document codes and before _CZ's 'S'.
    /// </summary>
    public const char    _OpC='O'; // Cargo
    public const char    _OpD='P'; // Descargo
    public const char    _OpA='Q'; // Ajuste
    /// <summary>
    /// The letters follow the order of the run, not the first letter of each operation, so _OpE is
    /// 'R'.
    /// </summary>
    public const char    _OpE='R'; // Traslado

    /// <summary>
    /// 'V' leaves 'T' and 'U' unassigned. Across the document, operation and order codes no two
    /// constants share a letter, so a single char always identifies one of them.
    /// </summary>
    public const char    _OF='V'; // Orden de Fabricacion

    /// <summary>
    /// MaxTabV, MaxTjt and MaxPvp are upper bounds on counts. Anything sized by them, such as
    /// arrays or loops, assumes these exact numbers.
    /// </summary>
    public const int     MaxTabV = 5;   // maximo # de tabladas de ventas admitida
    /// <summary>
    /// MaxTjt and MaxTabV are both 5 but limit different counts. Do not use one in place of the
    /// other because the numbers happen to agree.
    /// </summary>
    public const int     MaxTjt  = 5;   // maximo # de tarjetas admitida
    /// <summary>
    /// MaxPvp is 3, lower than the other two limits. An array sized by it has indexes 0 to 2.
    /// </summary>
    public const int     MaxPvp  = 3;   // maximo # de lista de precios de venta en el programa

    // definición de niveles impositivos...
    public const string _IVACode1 ="IVA";    // codigo Impuesto # 1
    /// <summary>
    /// The code and the description are separate strings. _IVACode1 is a three-letter key, and
    /// _IVADesc1 is display text with dots.
    /// </summary>
    public const string _IVADesc1 ="I.V.A."; // descripción Impuesto # 1
    /// <summary>
    /// This amount is a double, while _IVAMto2 is an int. In mixed arithmetic the int operand is
    /// converted to double, and the 12 written here is exact in binary floating point.
    /// </summary>
    public const double  _IVAMto1 =12;       // monto del impuesto # 1
    /// <summary>
    /// _IVAEsPor1 is 1 and _IVAEsPor2 is 0. This flag tells apart the two meanings named in the
    /// comment, amount or percentage, so the same number in _IVAMto is read differently depending
    /// on it.
    /// </summary>
    public const int     _IVAEsPor1=1;       // es monto o porcentaje
    /// <summary>
    /// These four strings are display labels for the levels of a location hierarchy. The column
    /// names for the same levels are _IdPais, _IdEstado, _IdCiudad and _IdMunicipio further down.
    /// </summary>
    public const string _IPais    ="País";
    /// <summary>
    /// _IEstado, _ICiudad and _IMunicipio hold the same text as the columns _IdEstado, _IdCiudad
    /// and _IdMunicipio. Only the country label differs from its column: "País" with an accent
    /// against "Pais".
    /// </summary>
    public const string _IEstado  ="Estado";
    public const string _ICiudad  ="Ciudad";
    public const string _IMunicipio="Municipio";

    /// <summary>
    /// Tax #2 uses the same layout as tax #1: code, description, amount, then flag. The codes "IVA"
    /// and "IAL" differ, so they can serve as keys that tell the two levels apart.
    /// </summary>
    public const string _IVACode2 ="IAL";                 // codigo Impuesto # 2
    /// <summary>
    /// The description contains spaces and the code does not. Only the code is fit to use as a key.
    /// </summary>
    public const string _IVADesc2 ="Impuesto al licor";    // descripción Impuesto # 2
    /// <summary>
    /// The default for tax #2 is zero, so with these values that tax contributes nothing until it
    /// is configured.
    /// </summary>
    public const int    _IVAMto2  =0;                      // monto del impuesto # 2
    /// <summary>
    /// Like _IVAEsPor1, this flag is an int, not a bool. Callers must compare it with a number such
    /// as 0 or 1 instead of using it directly as a condition.
    /// </summary>
    public const int    _IVAEsPor2=0;        // es monto o porcentaje

    
    // definición de los tipos de comisiones...
    public const int     _IdComVP=0; // vendedor x  producto
    /// <summary>
    /// The commission ids start at 0, so _IdComVP is 0. Code that treats 0 as "no type" would
    /// confuse it with that first type.
    /// </summary>
    public const int     _IdComVS=1; // vendedor x  servicio
    public const int     _IdComCP=2; // cobrador x  producto
    public const int     _IdComCS=3; // cobrador x  servicio
    /// <summary>
    /// The names _IdComTU/TV/TC/TT do not follow the letter pattern of the first four entries. Use
    /// the constants by name rather than inferring an id from the letters.
    /// </summary>
    public const int     _IdComTU=4; // tecnico   x  producto
    /// <summary>
    /// _IdComTU to _IdComTT continue the run at 4 to 7. The eight ids 0..7 therefore have no gaps
    /// and fit as indexes of an eight-slot array.
    /// </summary>
    public const int     _IdComTV=5; // tecnico   x  servicio
    public const int     _IdComTC=6; // tecnico   x  costo
    public const int     _IdComTT=7; // tecnico   x  mano de obra

    // definición terceros
    public const int     _ID3Prov = 1; // tercero es un proveedor
    /// <summary>
    /// Third-party kinds start at 1, not at 0 as the commission ids above do. 0 is not one of the
    /// kinds.
    /// </summary>
    public const int     _ID3Clie = 2; // tercero es un cliente
    public const int     _ID3Vend = 3; // tercero es un vendedor
    public const int     _ID3Serv = 4; // tercero es un servicio
    /// <summary>
    /// _ID3Benef closes the run at 5. With no gaps, a value v is a defined kind exactly when 1
    /// &lt;= v &amp;&amp; v &lt;= 5.
    /// </summary>
    public const int     _ID3Benef= 5; // tercero es un beneficiario

    // bases de datos del programa
    public const string DBFNZONA     = "SAZONA";
    /// <summary>
    /// Table names here share the SA prefix. A table name is an identifier and cannot be passed as
    /// a SQL parameter, so wherever one of these values goes into a query it becomes part of the
    /// command text.
    /// </summary>
    public const string DBFNPROV     = "SAPROV";
    public const string DBFNEPRV     = "SAEPRV";
    /// <summary>
    /// SAPRSRI has no matching VW_ constant in the view list below, unlike most of the tables
    /// around it.
    /// </summary>
    public const string DBFNPRSRI    = "SAPRSRI";
    public const string DBFNINSTA    = "SAINSTA";
    public const string DBFNRGOCAT   = "SARGOCAT";
    public const string DBFNRGORET   = "SARGORET";
    public const string DBFNDEPO     = "SADEPO";
    public const string DBFNCODBAR   = "SACODBAR";
    public const string DBFNEXIS     = "SAEXIS";
    /// <summary>
    /// The constant ends in INITINV but the table is SAINITI. Its view VWINITINV follows the table
    /// value: VW_SAINITI.
    /// </summary>
    public const string DBFNINITINV  = "SAINITI";
    public const string DBFNPART     = "SAPART";
    public const string DBFNSERI     = "SASERI";
    public const string DBFNSEPRFAC  = "SASEPRFAC";
    public const string DBFNSEPRCOM  = "SASEPRCOM";
    public const string DBFNSEPROPI  = "SASEPROPI";
    /// <summary>
    /// The SATAX tables are split by the suffixes PRD, VTA, COM, SRV, ITF and ITC. The view for
    /// SATAXPRD is the constant VW_TAXPRD, with an underscore, not VWTAXPRD.
    /// </summary>
    public const string DBFNTAXPRD   = "SATAXPRD";
    public const string DBFNTAXVTA   = "SATAXVTA";
    public const string DBFNTAXCOM   = "SATAXCOM";
    /// <summary>
    /// Services follow the same pattern: the view over SATAXSRV is the constant VW_TAXSRV.
    /// </summary>
    public const string DBFNTAXSRV   = "SATAXSRV";
    public const string DBFNTAXITF   = "SATAXITF";
    public const string DBFNTAXITC   = "SATAXITC";
    public const string DBFNIPAVTA   = "SAIPAVTA";
    public const string DBFNIPACXC   = "SAIPACXC";
    public const string DBFNPAGCXC   = "SAPAGCXC";
    public const string DBFNPAGCXP   = "SAPAGCXP";
    public const string DBFNTAXCXC   = "SATAXCXC";
    public const string DBFNTAXCXP   = "SATAXCXP";
    public const string DBFNRGOTJT   = "SARGOTJT";
    public const string DBFNLOTE     = "SALOTE";
    public const string DBFNSERV     = "SASERV";
    public const string DBFNESRV     = "SAESRV";
    /// <summary>
    /// SAPROD and SASERV each have an E-prefixed companion further on: SAEPRD and SAESRV.
    /// </summary>
    public const string DBFNPROD     = "SAPROD";
    /// <summary>
    /// The constant names here are shortened, but the table names are longer (SAEMPAQUE,
    /// SAPRODEMPAQ). Always take the name from the value, not from the constant.
    /// </summary>
    public const string DBFNEMPAQ    = "SAEMPAQUE";
    /// <summary>
    /// Their views keep the long names too: VWEMPAQ is VW_SAEMPAQUE and VWPRODEMPAQ is
    /// VW_SAPRODEMPAQ.
    /// </summary>
    public const string DBFNPRODEMPAQ= "SAPRODEMPAQ";
    public const string DBFNEPRD     = "SAEPRD";
    public const string DBFNEQUI     = "SAEQUI";
    public const string DBFNPVPR     = "SAPVPR";
    /// <summary>
    /// SACLPR has no VW_ constant in this class.
    /// </summary>
    public const string DBFNCLPR     = "SACLPR";
    public const string DBFNITEO     = "SAITEO";
    public const string DBFNCLICNV   = "SACLICNV";
    public const string DBFNCLILOT   = "SACLILOT";
    public const string DBFNCLIOFE   = "SACLIOFE";
    public const string DBFNOFER     = "SAOFER";
    public const string DBFNPRIM     = "SAPRIM";
    public const string DBFNPRIMCOM  = "SAPRIMCOM";
    public const string DBFNMECA     = "SAMECA";
    public const string DBFNEMEC     = "SAEMEC";
    public const string DBFNVEND     = "SAVEND";
    public const string DBFNCVEN     = "SACVEN";
    public const string DBFNCMEC     = "SACMEC";
    public const string DBFNMONE     = "SAMONE";
    /// <summary>
    /// The constant ends in E but the table is SACONF, and VWCONFE is named the same way. The
    /// banking configuration table is the separate SBCONF in DBSBCONF.
    /// </summary>
    public const string DBFNCONFE    = "SACONF";
    public const string DBFNSUCURSAL = "SASUCURSAL";
    /// <summary>
    /// DBFNCORREL is "SACORRELSIS" and DBFNRETENCION is "SARETENCIONES", so the constant name and
    /// the table name differ.
    /// </summary>
    public const string DBFNCORREL   = "SACORRELSIS";
    public const string DBFNRETENCION= "SARETENCIONES";
    /// <summary>
    /// The constant ends in CLIE but the table has the full word, SAPTOSCLIENTE. Its view
    /// VWPTOSCLIE is VW_SAPTOSCLIENTE.
    /// </summary>
    public const string DBFNPTOSCLIE = "SAPTOSCLIENTE";
    /// <summary>
    /// SATAXES, ending in ES, is a separate name from each of the SATAX tables above.
    /// </summary>
    public const string DBFNTAXES    = "SATAXES";
    public const string DBFNIPRV     = "SAIPRV";
    public const string DBFNICLI     = "SAICLI";
    public const string DBFNIPRD     = "SAIPRD";
    public const string DBFNIMEC     = "SAIMEC";
    public const string DBFNIVEN     = "SAIVEN";
    public const string DBFNCLIE     = "SACLIE";
    public const string DBFNEVEN     = "SAEVEN";
    public const string DBFNTARJ     = "SATARJ";
    public const string DBFNETAR     = "SAETAR";
    public const string DBFNOPER     = "SAOPER";
    public const string DBFNECLI     = "SAECLI";
    /// <summary>
    /// DBFNFACL maps to "SAFALO", not to a name built from the constant.
    /// </summary>
    public const string DBFNFACL     = "SAFALO";
    public const string DBFNITFL     = "SAITFL";
    public const string DBFNCONV     = "SACONV";
    public const string DBFNITCV     = "SAITCV";
    public const string DBFNACXC     = "SAACXC";
    public const string DBFNACXP     = "SAACXP";
    public const string DBFNEVTA     = "SAEVTA";
    /// <summary>
    /// Three table pairs follow the same pattern: FACT with ITEMFAC, COMP with ITEMCOM, and OPEI
    /// with ITEMOPI. Each of these tables has a VW_ view below.
    /// </summary>
    public const string DBFNFACT     = "SAFACT";
    public const string DBFNCFAC     = "SACFAC";
    public const string DBFNECOM     = "SAECOM";
    public const string DBFNCORTEZ   = "SACORTEZ";
    public const string DBFNCOMP     = "SACOMP";
    public const string DBFNOPEI     = "SAOPEI";
    public const string DBFNEOPI     = "SAEOPI";
    public const string DBFNPRNGIROS = "SAPRNGIROS";
    public const string DBFNITEMFAC  = "SAITEMFAC";
    public const string DBFNITEMCOM  = "SAITEMCOM";
    public const string DBFNITEMOPI  = "SAITEMOPI";
    /// <summary>
    /// The constant says REPORT but the table is SAREPO, and DBFNITEREP maps to SAITRE. Neither has
    /// a VW_ constant here.
    /// </summary>
    public const string DBFNREPORT   = "SAREPO";
    public const string DBFNITEREP   = "SAITRE";
    public const string DBFNPLANI    = "SAPLANI";
    public const string DBFNITEMPLANI= "SAITEMPLANI";
    /// <summary>
    /// SATABL, SAFIEL, SAFLDREF and SAJOIN have no VW_ constants in this class.
    /// </summary>
    public const string DBFNTABLES   = "SATABL";
    public const string DBFNFIELDS   =  "SAFIEL";
    public const string DBFNFLDREF   = "SAFLDREF";
    public const string DBFNJOINS    = "SAJOIN";

    /// <summary>
    /// These system tables use the "SS" prefix instead of "SA". One entry in this group, DBSAESTA,
    /// still uses "SA".
    /// </summary>
    public const string DBSSNIVL   = "SSNIVL";
    /// <summary>
    /// System table constants start DBSS. Their view constants drop that to VW plus the stem, so
    /// DBSSUSRS pairs with VWUSRS, whose value is VW_SSUSRS.
    /// </summary>
    public const string DBSSUSRS   = "SSUSRS";
    public const string DBSSTRACE  = "SSTRACE";
    public const string DBSSLOGS   = "SSLOGS";
    public const string DBSSREGIS  = "SSREGIS";
    public const string DBSAESTA   = "SAESTA";
    public const string DBSSOPMN   = "SSOPMN";
    /// <summary>
    /// SAUSRREP is a second SA name inside the SS group. Its view is VWUSRREP.
    /// </summary>
    public const string DBSAUSRREP = "SAUSRREP";
    public const string DBSSPARM   = "SSPARM";
    public const string DBSSFLDS   = "SSFLDS";
    public const string DBSSAUTR   = "SSAUTR";

    /// <summary>
    /// SFTFLD and SFTITM carry neither the SS prefix nor the SA prefix.
    /// </summary>
    public const string DBSFTFLD   = "SFTFLD";
    public const string DBSFTITM   = "SFTITM";
    /// <summary>
    /// SSFMTS is separate from the banking table SBFMTS in DBSBFMTS; the names differ by one
    /// letter.
    /// </summary>
    public const string DBSSFMTS   = "SSFMTS";
    public const string DBSSPRFM   = "SSPRFM";
    /// <summary>
    /// SSPARD and SSPARM differ only in the last letter, as do SSPERF and SSPERD below.
    /// </summary>
    public const string DBSSPARD   = "SSPARD";
    public const string DBSSPERF   = "SSPERF";
    public const string DBSSPERD   = "SSPERD";

    // definicion de DBF en herramientas Double Click
    public const string DBFNMUNICIPIO = "SAMUNICIPIO"; 
    /// <summary>
    /// The four location tables are listed from SAMUNICIPIO up to SAPAIS. Their column names are
    /// _IdMunicipio, _IdCiudad, _IdEstado and _IdPais.
    /// </summary>
    public const string DBFNCIUDAD    = "SACIUDAD"; 
    public const string DBFNESTADO    = "SAESTADO"; 
    public const string DBFNPAIS      = "SAPAIS"; 
    /// <summary>
    /// The constant says CHEQUE but the table is SATMPCHQ. Its view VWCHEQUE is VW_SATMPCHQ.
    /// </summary>
    public const string DBFNCHEQUE    = "SATMPCHQ";

    /// <summary>
    /// The product and service item tables each come in FAC, COM and OPI forms. All six have a VW_
    /// view below.
    /// </summary>
    public const string DBFNITEPRDFAC = "SAITEPRDFAC";
    public const string DBFNITEPRDCOM = "SAITEPRDCOM";
    public const string DBFNITEPRDOPI = "SAITEPRDOPI";
    public const string DBFNITESERVFAC= "SAITESERVFAC";
    public const string DBFNITESERVCOM= "SAITESERVCOM";
    public const string DBFNITESERVOPI= "SAITESERVOPI";

    // definicion de DBF de Administradores
    public const string DBSAGRUPOS = "SAAGRUPOS";
    /// <summary>
    /// The admin tables start with SAA, one letter more than SA: SAAGRUPOS, SAACAMPOS, SAAOPER and
    /// SAAFPER.
    /// </summary>
    public const string DBSACAMPOS = "SAACAMPOS";
    public const string DBSAAOPER  = "SAAOPER";
    public const string DBSAAFPER  = "SAAFPER";

    // definicion de DBF de herramientas Banco
    public const string DBSBBANC = "SBBANC"; 
    /// <summary>
    /// DBSBIMP1 and DBSBIMP2 point to "STIB01" and "STIB02", which do not carry the "SB" prefix
    /// used by the rest of this group.
    /// </summary>
    public const string DBSBIMP1 = "STIB01"; 
    public const string DBSBIMP2 = "STIB02";
    public const string DBSBDIFE = "SBDIFE";
    public const string DBSBCTAS = "SBCTAS";
    public const string DBSBBENE = "SBBENE";
    /// <summary>
    /// SBMONE is separate from the SA currency table SAMONE held in DBFNMONE.
    /// </summary>
    public const string DBSBMONE = "SBMONE";
    public const string DBSBTRAN = "SBTRAN";
    public const string DBSBACUM = "SBACUM";
    public const string DBSBDTRN = "SBDTRN";
    /// <summary>
    /// SBCONF here and SACONF in DBFNCONFE are two tables whose constants differ only in the SB and
    /// FN parts.
    /// </summary>
    public const string DBSBCONF = "SBCONF";
    public const string DBSBFMTS = "SBFMTS";
    public const string DBSBRPTD = "SBRPTD";
    public const string DBSBPRXC = "SBPRXC";
    public const string DBSBPRES = "SBPRES";
    public const string DBSBESTI = "SBESTI";
    public const string DBSBCONC = "SBCONC";
    public const string DBSBTRTR = "SBTRTR";
    public const string DBSBDESA = "SBDESA";

    /// <summary>
    /// DBSSDTAA uses the SS prefix even though it sits among the banking tables.
    /// </summary>
    public const string DBSSDTAA   ="SSDTAA";

    /// <summary>
    /// There are six SBOP tables: MSTR, CXPP, PGOS, CTAS, DCTS and DPAG. Each has a view constant
    /// later named VWOP plus the same suffix.
    /// </summary>
    public const string DBSBOPMSTR = "SBOPMSTR"; 
    public const string DBSBOPCXPP = "SBOPCXPP"; 
    public const string DBSBOPPGOS = "SBOPPGOS"; 
    public const string DBSBOPCTAS = "SBOPCTAS"; 
    public const string DBSBOPDCTS = "SBOPDCTS"; 
    public const string DBSBOPDPAG = "SBOPDPAG"; 
    
    // definicion de DBF de Herramientas Elegidas
    public const string DBFDCPER   = "SBFDCPER";
    /// <summary>
    /// These constants start with DBFDC, but the table names start with SBFDC.
    /// </summary>
    public const string DBFDCCONS  = "SBFDCCONS";
    public const string DBFDCDET   = "SBFDCDET";
    public const string DBFDCREP   = "SBFDCREP";
    /// <summary>
    /// DEFPM and DEFPD differ only in the last letter, as do APPM and APPD below.
    /// </summary>
    public const string DBSBDEFPM  = "SBDEFPM";
    public const string DBSBDEFPD  = "SBDEFPD";

    public const string DBSBCOBA   = "SBCOBA";
    public const string DBSBAPPM   = "SBAPPM";
    public const string DBSBAPPD   = "SBAPPD";
    public const string DBSBCTAP   = "SBCTAP";


    // definicion de tablas de mensajeria
    public const string DBFNENTRADA  = "SMENTRADA";
    /// <summary>
    /// Messaging tables use the SM prefix. DBFNMSGERROR points to SMSMSGERR, with SM written twice.
    /// </summary>
    public const string DBFNENVIOHDR = "SMENVIOHDR";
    public const string DBFNENVIOMOV = "SMENVIOMOV";
    public const string DBFNMSGERROR = "SMSMSGERR";

    // definicion de DBF de la herramienta de presupuesto
    public const string DBSBOPFR   = "SBOPFR";
    /// <summary>
    /// The views for these two tables, VWOPFR and VWDOPF, appear among the messaging views, not in
    /// a group of their own.
    /// </summary>
    public const string DBSBDOPF   = "SBDOPF";

	// tablas para el motor de notificaciones
	public const string DBFNSNUSERS  = "SASNUSERS";
	/// <summary>
	/// Notification tables put SN after the SA prefix: SASNUSERS, SASNNOTIF and SASNGROUPS.
	/// </summary>
	public const string DBFNSNNOTIF  = "SASNNOTIF";
	public const string DBFNSNGROUPS = "SASNGROUPS";
	
    // vistas del programa
    public const string VWZONA     = "VW_SAZONA";
    /// <summary>
    /// Most view names are the table name with VW_ in front; for example, SAPROV in DBFNPROV
    /// becomes VW_SAPROV in VWPROV. Exceptions such as VWTERC mean each view name must be taken
    /// from its own constant.
    /// </summary>
    public const string VWPROV     = "VW_SAPROV";
    public const string VWEPRV     = "VW_SAEPRV";
    public const string VWINSTA    = "VW_SAINSTA";
    public const string VWRGOCAT   = "VW_SARGOCAT";
    public const string VWRGORET   = "VW_SARGORET";
    public const string VWDEPO     = "VW_SADEPO";
    public const string VWCODBAR   = "VW_SACODBAR";
    public const string VWEXIS     = "VW_SAEXIS";
    public const string VWINITINV  = "VW_SAINITI";
    public const string VWPART     = "VW_SAPART";
    public const string VWSERI     = "VW_SASERI";
    public const string VWSEPRFAC  = "VW_SASEPRFAC";
    public const string VWSEPRCOM  = "VW_SASEPRCOM";
    public const string VWSEPROPI  = "VW_SASEPROPI";
    /// <summary>
    /// VW_TAXPRD ("VW_SATAXPRD") and VWTAXPRD ("VW_ADM_TAXINVENT") differ only by an underscore but
    /// name two different views. The same applies to VW_TAXSRV and VWTAXSRV.
    /// </summary>
    public const string VW_TAXPRD  = "VW_SATAXPRD";
    /// <summary>
    /// Only the PRD and SRV tax views carry VW_ in the constant name. VWTAXVTA and the rest use the
    /// plain VW form.
    /// </summary>
    public const string VWTAXVTA   = "VW_SATAXVTA";
    public const string VWTAXCOM   = "VW_SATAXCOM";
    public const string VW_TAXSRV  = "VW_SATAXSRV";
    public const string VWTAXITF   = "VW_SATAXITF";
    public const string VWTAXITC   = "VW_SATAXITC";
    public const string VWIPAVTA   = "VW_SAIPAVTA";
    public const string VWIPACXC   = "VW_SAIPACXC";
    public const string VWPAGCXC   = "VW_SAPAGCXC";
    public const string VWPAGCXP   = "VW_SAPAGCXP";
    public const string VWTAXCXC   = "VW_SATAXCXC";
    public const string VWTAXCXP   = "VW_SATAXCXP";
    public const string VWRGOTJT   = "VW_SARGOTJT";
    public const string VWLOTE     = "VW_SALOTE";
    public const string VWSERV     = "VW_SASERV";
    public const string VWESRV     = "VW_SAESRV";
    /// <summary>
    /// VWPROD is the view over SAPROD. It is a different object from VWPRODUCTOS, VW_ADM_PRODUCTOS,
    /// in the VW_ADM_ group.
    /// </summary>
    public const string VWPROD     = "VW_SAPROD";
    public const string VWEMPAQ    = "VW_SAEMPAQUE";
    public const string VWPRODEMPAQ= "VW_SAPRODEMPAQ";
    public const string VWEPRD     = "VW_SAEPRD";
    public const string VWEQUI     = "VW_SAEQUI";
    public const string VWPVPR     = "VW_SAPVPR";
    public const string VWITEO     = "VW_SAITEO";
    public const string VWCLICNV   = "VW_SACLICNV";
    public const string VWCLILOT   = "VW_SACLILOT";
    public const string VWCLIOFE   = "VW_SACLIOFE";
    public const string VWOFER     = "VW_SAOFER";
    public const string VWPRIM     = "VW_SAPRIM";
    public const string VWPRIMCOM  = "VW_SAPRIMCOM";
    public const string VWMECA     = "VW_SAMECA";
    public const string VWEMEC     = "VW_SAEMEC";
    public const string VWVEND     = "VW_SAVEND";
    public const string VWCVEN     = "VW_SACVEN";
    public const string VWCMEC     = "VW_SACMEC";
    /// <summary>
    /// VWMONE is "VW_SAMONE" and VWSBMONE is "VW_SBMONE". They are separate views, one over the SA
    /// table and one over the SB table.
    /// </summary>
    public const string VWMONE     = "VW_SAMONE";
    public const string VWCONFE    = "VW_SACONF";
    public const string VWSUCURSAL = "VW_SASUCURSAL";
    /// <summary>
    /// The view keeps the full table name, VW_SACORRELSIS, even though the constant is shortened.
    /// </summary>
    public const string VWCORREL   = "VW_SACORRELSIS";
    public const string VWRETENCION= "VW_SARETENCIONES";
    public const string VWPTOSCLIE = "VW_SAPTOSCLIENTE";
    public const string VWTAXES    = "VW_SATAXES";
    public const string VWIPRV     = "VW_SAIPRV";
    public const string VWICLI     = "VW_SAICLI";
    public const string VWIPRD     = "VW_SAIPRD";
    public const string VWIMEC     = "VW_SAIMEC";
    /// <summary>
    /// Each of the SAI tables (IPRV, ICLI, IPRD, IMEC and IVEN) has a view with the same stem.
    /// </summary>
    public const string VWIVEN     = "VW_SAIVEN";
    /// <summary>
    /// VWTERC names the view "VW_DBTHIRD". It has no matching table constant in this class.
    /// </summary>
    public const string VWTERC     = "VW_DBTHIRD";
    public const string VWCLIE     = "VW_SACLIE";
    public const string VWEVEN     = "VW_SAEVEN";
    public const string VWTARJ     = "VW_SATARJ";
    public const string VWETAR     = "VW_SAETAR";
    public const string VWOPER     = "VW_SAOPER";
    public const string VWECLI     = "VW_SAECLI";
    /// <summary>
    /// VWFACL follows the table value, VW_SAFALO, not the letters of the constant.
    /// </summary>
    public const string VWFACL     = "VW_SAFALO";
    public const string VWITFL     = "VW_SAITFL";
    public const string VWCONV     = "VW_SACONV";
    public const string VWITCV     = "VW_SAITCV";
    public const string VWACXC     = "VW_SAACXC";
    public const string VWACXP     = "VW_SAACXP";
    public const string VWEVTA     = "VW_SAEVTA";
    /// <summary>
    /// VWFACT, over SAFACT, is a different view from VWFACTURAS, VW_ADM_FACTURAS; likewise VWCOMP
    /// differs from VWCOMPRAS.
    /// </summary>
    public const string VWFACT     = "VW_SAFACT";
    public const string VWCFAC     = "VW_SACFAC";
    public const string VWECOM     = "VW_SAECOM";
    public const string VWCORTEZ   = "VW_SACORTEZ";
    public const string VWCOMP     = "VW_SACOMP";
    public const string VWOPEI     = "VW_SAOPEI";
    public const string VWEOPI     = "VW_SAEOPI";
    public const string VWPRNGIROS = "VW_SAPRNGIROS";
    /// <summary>
    /// Three similar names point to three different views: VWITEMFAC is VW_SAITEMFAC, VWITEMFACTURA
    /// is VW_ADM_ITEMSFACTURA with an S after ITEM, and VWITEPRDFAC is VW_SAITEPRDFAC.
    /// </summary>
    public const string VWITEMFAC  = "VW_SAITEMFAC";
    public const string VWITEMCOM  = "VW_SAITEMCOM";
    public const string VWITEMOPI  = "VW_SAITEMOPI";
    public const string VWPLANI    = "VW_SAPLANI";
    public const string VWITEMPLANI= "VW_SAITEMPLANI";
    /// <summary>
    /// The views over SS tables drop the SS from the constant name (VWNIVL, VWUSRS and so on),
    /// while the view value keeps it.
    /// </summary>
    public const string VWNIVL     = "VW_SSNIVL";
    public const string VWUSRS     = "VW_SSUSRS";
    public const string VWTRACE    = "VW_SSTRACE";
    public const string VWLOGS     = "VW_SSLOGS";
    public const string VWREGIS    = "VW_SSREGIS";
    /// <summary>
    /// VWESTA keeps SA in its value, VW_SAESTA, and so does VWUSRREP, matching their tables in the
    /// SS group.
    /// </summary>
    public const string VWESTA     = "VW_SAESTA";
    public const string VWOPMN     = "VW_SSOPMN";
    public const string VWUSRREP   = "VW_SAUSRREP";
    public const string VWPARM     = "VW_SSPARM";
    public const string VWFLDS     = "VW_SSFLDS";
    public const string VWAUTR     = "VW_SSAUTR";
    /// <summary>
    /// The constants drop the S of SFTFLD and SFTITM, but the values keep it: VWTFLD is VW_SFTFLD
    /// and VWTITM is VW_SFTITM.
    /// </summary>
    public const string VWTFLD     = "VW_SFTFLD";
    public const string VWTITM     = "VW_SFTITM";
    /// <summary>
    /// VWFMTS ("VW_SSFMTS") and VWSBFMTS ("VW_SBFMTS") are two different views.
    /// </summary>
    public const string VWFMTS     = "VW_SSFMTS";
    public const string VWPRFM     = "VW_SSPRFM";
    public const string VWPARD     = "VW_SSPARD";
    public const string VWPERF     = "VW_SSPERF";
    public const string VWPERD     = "VW_SSPERD";
    public const string VWMUNICIPIO= "VW_SAMUNICIPIO";
    public const string VWCIUDAD   = "VW_SACIUDAD";
    public const string VWESTADO   = "VW_SAESTADO";
    public const string VWPAIS     = "VW_SAPAIS";
    public const string VWCHEQUE   = "VW_SATMPCHQ";

    public const string VWITEPRDFAC = "VW_SAITEPRDFAC";
    public const string VWITEPRDCOM = "VW_SAITEPRDCOM";
    public const string VWITEPRDOPI = "VW_SAITEPRDOPI";
    public const string VWITESERVFAC= "VW_SAITESERVFAC";
    public const string VWITESERVCOM= "VW_SAITESERVCOM";
    public const string VWITESERVOPI= "VW_SAITESERVOPI";
    
    // vistas de herramientas Double Click.
    
    public const string VWGRUPOS    = "VW_SAAGRUPOS";
    /// <summary>
    /// The admin view constants drop SAA, but the values keep it; for example, VWGRUPOS is
    /// VW_SAAGRUPOS.
    /// </summary>
    public const string VWCAMPOS    = "VW_SAACAMPOS";
    public const string VWAOPER     = "VW_SAAOPER";
    public const string VWAFPER     = "VW_SAAFPER";

    /// <summary>
    /// The banking view constants drop SB, but the values keep it, so VWBANC is VW_SBBANC.
    /// </summary>
    public const string VWBANC      = "VW_SBBANC";
    /// <summary>
    /// VWIMP1 and VWIMP2 follow their tables: VW_STIB01 and VW_STIB02.
    /// </summary>
    public const string VWIMP1      = "VW_STIB01";
    public const string VWIMP2      = "VW_STIB02";
    public const string VWDIFE      = "VW_SBDIFE";
    public const string VWCTAS      = "VW_SBCTAS";
    public const string VWBENE      = "VW_SBBENE";
    public const string VWSBMONE    = "VW_SBMONE";
    public const string VWTRAN      = "VW_SBTRAN";
    public const string VWACUM      = "VW_SBACUM";
    public const string VWDTRN      = "VW_SBDTRN";
    /// <summary>
    /// VWCONF is the banking view "VW_SBCONF". The sales configuration view is VWCONFE.
    /// </summary>
    public const string VWCONF      = "VW_SBCONF";
    public const string VWSBFMTS    = "VW_SBFMTS";
    public const string VWRPTD      = "VW_SBRPTD";
    public const string VWPRXC      = "VW_SBPRXC";
    public const string VWPRES      = "VW_SBPRES";
    public const string VWESTI      = "VW_SBESTI";
    public const string VWCONC      = "VW_SBCONC";
    public const string VWTRTR      = "VW_SBTRTR";
    public const string VWDESA      = "VW_SBDESA";

    /// <summary>
    /// VWDTAA keeps SS in VW_SSDTAA, matching DBSSDTAA among the banking tables.
    /// </summary>
    public const string VWDTAA      = "VW_SSDTAA";

    public const string VWOPMSTR    = "VW_SBOPMSTR";
    public const string VWOPCXPP    = "VW_SBOPCXPP";
    public const string VWOPPGOS    = "VW_SBOPPGOS";
    public const string VWOPCTAS    = "VW_SBOPCTAS";
    public const string VWOPDCTS    = "VW_SBOPDCTS";
    public const string VWOPDPAG    = "VW_SBOPDPAG";

    /// <summary>
    /// The constants VWCPER..VWCREP name views over the SBFDC tables.
    /// </summary>
    public const string VWCPER      = "VW_SBFDCPER";
    /// <summary>
    /// Each value keeps the full SBFDC stem; for example, VWCCONS is VW_SBFDCCONS.
    /// </summary>
    public const string VWCCONS     = "VW_SBFDCCONS";
    public const string VWCDET      = "VW_SBFDCDET";
    public const string VWCREP      = "VW_SBFDCREP";
    public const string VWDEFPM     = "VW_SBDEFPM";
    public const string VWDEFPD     = "VW_SBDEFPD";

    public const string VWCOBA      = "VW_SBCOBA";
    public const string VWAPPM      = "VW_SBAPPM";
    public const string VWAPPD      = "VW_SBAPPD";
    public const string VWCTAP      = "VW_SBCTAP";

    // Vistas para Cola de Envio y Entrada de Mensajes.
    public const string VWENTRADA   = "VW_SMENTRADA";
    public const string VWENVIOHDR  = "VW_SMENVIOHDR";
    public const string VWENVIOMOV  = "VW_SMENVIOMOV";
    /// <summary>
    /// VWMSGERROR keeps the doubled SM of its table: VW_SMSMSGERR.
    /// </summary>
    public const string VWMSGERROR  = "VW_SMSMSGERR";
    public const string VWOPFR      = "VW_SBOPFR"; 
    public const string VWDOPF      = "VW_SBDOPF"; 

	// Vistas para motor de notificaciones
	public const string VWUSERS     = "VW_SASNUSERS"; 
    /// <summary>
    /// The notification views keep the SASN stem in their values, while the constants VWUSERS,
    /// VWNOTIF and VWGROUPS drop it.
    /// </summary>
    public const string VWNOTIF     = "VW_SASNNOTIF";     
    public const string VWGROUPS    = "VW_SASNGROUPS";    

    // prefijos del programa
    public const string PREVIEW    = "VW_ADM_";
    /// <summary>
    /// Each of the four prefixes is seven characters long: VW_, FN_, SP_ or TR_ followed by ADM_.
    /// So VWPRODUCTOS.Substring(PREVIEW.Length) gives "PRODUCTOS".
    /// </summary>
    public const string PREFUNC    = "FN_ADM_";
    public const string PREPROC    = "SP_ADM_";
    /// <summary>
    /// Each view, function, procedure and trigger name from here to the column list starts with one
    /// of these prefixes written into its literal, not joined from these constants. Editing a
    /// prefix here does not change those names.
    /// </summary>
    public const string PRETRIG    = "TR_ADM_";
    /// <summary>
    /// The VW_ADM_ views are separate from the VW_SA... views above, even where the subjects
    /// overlap.
    /// </summary>
    public const string VWPRODUCTOS= "VW_ADM_PRODUCTOS";
    public const string VWEXISTPRD = "VW_ADM_EXISTENCIA";
    public const string VWEQUIVAL  = "VW_ADM_EQUIVALENTES";
    public const string VWPARTES   = "VW_ADM_PARTES";
    public const string VWPROVINV  = "VW_ADM_PROVINVENT";
    public const string VWCLIEINV  = "VW_ADM_CLIEINVENT";
    public const string VWTAXPRD   = "VW_ADM_TAXINVENT";
    public const string VWTAXSRV   = "VW_ADM_TAXSERVI";
    public const string VWSERVICIOS= "VW_ADM_SERVICIOS";
    public const string VWFACTURAS = "VW_ADM_FACTURAS";
    public const string VWCOMPRAS  = "VW_ADM_COMPRAS";
    public const string VWOPERACIONI= "VW_ADM_OPERACIONI";
    public const string VWITEMFACTURA = "VW_ADM_ITEMSFACTURA";
    public const string VWITEMCOMPRA  = "VW_ADM_ITEMSCOMPRA";
    /// <summary>
    /// These two add LOTE to the stems of VWITEMFACTURA and VWFACTURAS: VW_ADM_ITEMSFACLOTE and
    /// VW_ADM_FACTURASLOTE.
    /// </summary>
    public const string VWITEMFACLOTE = "VW_ADM_ITEMSFACLOTE";
    public const string VWFACTURASLOTE= "VW_ADM_FACTURASLOTE";
    public const string VWCIERRES    = "VW_ADM_CIERRES";
    /// <summary>
    /// This is the only ADM view value with a second underscore after the prefix:
    /// VW_ADM_CIERRES_TAXES.
    /// </summary>
    public const string VWCIERRESTAXES= "VW_ADM_CIERRES_TAXES";
    /// <summary>
    /// VWMOVIPRODU ("VW_ADM_MOVPROD") and VWMOVPROD ("VW_ADM_MOVPRODUCTOS") are two different
    /// views.
    /// </summary>
    public const string VWMOVIPRODU   = "VW_ADM_MOVPROD";
    public const string VWPRODXINSTA  = "VW_ADM_PRODXINSTA";
    public const string VWSERVXINSTA  = "VW_ADM_SERVXINSTA";
    /// <summary>
    /// These constant names use mixed case, such as VWFldsAddVta, but their values are all upper
    /// case, such as VW_ADM_FLDSADDVTA.
    /// </summary>
    public const string VWFldsAddVta  = "VW_ADM_FLDSADDVTA";
    public const string VWFldsAddComp = "VW_ADM_FLDSADDCOMP";
    public const string VWFldsAddOpI  = "VW_ADM_FLDSADDOPI";
    /// <summary>
    /// The constants end in V and C, while the values spell out VENTAS and COMPRAS.
    /// </summary>
    public const string VWLIBROIVAV   = "VW_ADM_LIBROIVAVENTAS";
    public const string VWLIBROIVAC   = "VW_ADM_LIBROIVACOMPRAS";
    public const string VWMOVPROD     = "VW_ADM_MOVPRODUCTOS";
    /// <summary>
    /// VWMOVSERV has no shorter twin like VWMOVIPRODU. It is the only MOV view for services here.
    /// </summary>
    public const string VWMOVSERV     = "VW_ADM_MOVSERVICIOS";

    // funciones del programa
    public const string FNPRICEFINAL    = "FN_ADM_PRICEFINAL";
    /// <summary>
    /// The price and cost functions come in matching sets: PRICETAXPRD with COSTOTAXPRD,
    /// PRICETAXSRV with COSTOTAXSRV, and TAXPRICE with TAXCOSTO.
    /// </summary>
    public const string FNPRICETAXPRD   = "FN_ADM_PRICETAXPRD";
    public const string FNPRICETAXSRV   = "FN_ADM_PRICETAXSRV";
    public const string FNTAXPRICE      = "FN_ADM_TAXPRICE";
    public const string FNCOSTOTAXPRD   = "FN_ADM_COSTOTAXPRD";
    public const string FNCOSTOTAXSRV   = "FN_ADM_COSTOTAXSRV";
    public const string FNTAXCOSTO      = "FN_ADM_TAXCOSTO";
    public const string FNPRICEBASE     = "FN_ADM_PRICEBASE";
    public const string FNEXISTPRODUC   = "FN_ADM_EXISTPRODUC";
    public const string FNDESCTOCONVENIO= "FN_ADM_DESCTOCONVENIO";
    public const string FNRETENCIONES   = "FN_ADM_RETENCIONES";
    /// <summary>
    /// The constants shorten CALCULAR to CAL or CALC, but the values keep the full word, as in
    /// FN_ADM_CALCULARPAGOSCXP.
    /// </summary>
    public const string FNCALPAGOSCXP   = "FN_ADM_CALCULARPAGOSCXP";
    public const string FNCALCADELCXP   = "FN_ADM_CALCULARADELCXP";
    public const string FNCALPAGOSCXC   = "FN_ADM_CALCULARPAGOSCXC";
    public const string FNCALCADELCXC   = "FN_ADM_CALCULARADELCXC";
    public const string FNSALDOINICIALINV="FN_ADM_SALDOINICIALINV";
    /// <summary>
    /// The value is spelled "SP_ADM_DROPCONSTRAINS". It has to match the database object exactly as
    /// written.
    /// </summary>
    public const string SPDELETECONST   = "SP_ADM_DROPCONSTRAINS";
    /// <summary>
    /// SPDELETECONST, SPDROPTABTEMP and SPCIERREDIARIO sit among the functions but use the
    /// procedure prefix held in PREPROC.
    /// </summary>
    public const string SPDROPTABTEMP   = "SP_ADM_DROPTABLETEMP";
    /// <summary>
    /// The constant says CIERREDIARIO, but the value is SP_ADM_CIERRE_PRXCORREL.
    /// </summary>
    public const string SPCIERREDIARIO  = "SP_ADM_CIERRE_PRXCORREL";
    public const string FNTRDATE        = "FN_ADM_TRDATE";
    public const string FNCALCCOMI      = "FN_ADM_CALCCOMI";
    /// <summary>
    /// These function names mix upper and lower case ("PRODxINSTA"). Whether case matters depends
    /// on the database collation, so keep the case exactly as shown.
    /// </summary>
    public const string FNPRODxINSTA    = "FN_ADM_PRODxINSTA";
    public const string FNSERVxINSTA    = "FN_ADM_SERVxINSTA";
    /// <summary>
    /// The values include ACTUAL, as in FN_ADM_SALDOACTUALCXC and FN_ADM_SALDOACTUALCXP, which the
    /// constant names leave out.
    /// </summary>
    public const string FNSALDOCXC      = "FN_ADM_SALDOACTUALCXC";
    public const string FNSALDOCXP      = "FN_ADM_SALDOACTUALCXP";

    // triggers de la aplicacion
    public const string TRUPDCONVERTCodInstToCodAlte="TR_ADM_UPDCONVERTCodInstToCodAlte";
    /// <summary>
    /// The three CONVERT triggers differ only in the INS, UPD or DEL after TR_ADM_. The rest,
    /// CONVERTCodInstToCodAlte, is in mixed case.
    /// </summary>
    public const string TRINSCONVERTCodInstToCodAlte="TR_ADM_INSCONVERTCodInstToCodAlte";
    public const string TRDELCONVERTCodInstToCodAlte="TR_ADM_DELCONVERTCodInstToCodAlte";
    public const string TRINSUPDPRODINSTANCIAS      ="TR_ADM_INSUPDPRODINSTANCIAS";
    /// <summary>
    /// The constant joins UPDATE and EXISTENCIAS, but the value puts an underscore between them:
    /// TR_ADM_UPDATE_EXISTENCIAS.
    /// </summary>
    public const string TRUPDATEEXISTENCIAS          ="TR_ADM_UPDATE_EXISTENCIAS";
    /// <summary>
    /// There are three insert triggers, one each for VENTA, COMPRA and INVENT. Each name is written
    /// with INSERT, not INSERTAR.
    /// </summary>
    public const string TRINSERTDOCUMENTOVENTA       ="TR_ADM_INSERTDOCUMENTOVENTA";
    public const string TRINSERTDOCUMENTOCOMPRA      ="TR_ADM_INSERTDOCUMENTOCOMPRA";
    public const string TRINSERTDOCUMENTOINVENT      ="TR_ADM_INSERTDOCUMENTOINVENT";

    // procedimientos almacenados en la aplicacion
    public const string PRCALCTARJETA  = "SP_ADM_CALCTARJETA";
    /// <summary>
    /// The procedure constants start with PR, but their values use the SP_ADM_ prefix held in
    /// PREPROC.
    /// </summary>
    public const string PRUPDEXIST     = "SP_ADM_UPDEXIST";
    public const string PRUPDADELCXC   = "SP_ADM_UPDADELCXC";
    public const string PRUPDADELCXP   = "SP_ADM_UPDADELCXP";
    public const string PRCIERREMENSUAL= "SP_ADM_CIERREMENSUAL";
    /// <summary>
    /// PRPROXCORREL (SP_ADM_PROXCORREL) and SPCIERREDIARIO (SP_ADM_CIERRE_PRXCORREL) are different
    /// procedures, although both names mention CORREL.
    /// </summary>
    public const string PRPROXCORREL   = "SP_ADM_PROXCORREL";
    /// <summary>
    /// The four UPD...ITEM procedures cover PRD and SRV items for FAC and COM. There is no OPI form
    /// here.
    /// </summary>
    public const string PRUPDPRDITEMFAC= "SP_ADM_UPDPRDITEMFAC";
    public const string PRUPDSRVITEMFAC= "SP_ADM_UPDSRVITEMFAC";
    public const string PRUPDPRDITEMCOM= "SP_ADM_UPDPRDITEMCOM";
    public const string PRUPDSRVITEMCOM= "SP_ADM_UPDSRVITEMCOM";
    /// <summary>
    /// PRConvertB10ToB36 names a stored procedure. Its case differs from the other PR* names.
    /// </summary>
    public const string PRConvertB10ToB36= "SP_ADM_ConvertB10ToB36";

    // triggers de la aplicacion
    public const string TRINSERTARCXC  = "TR_ADM_INSERTARCXC";
    /// <summary>
    /// TRINSERTARCXC and TRINSERTARCXP use INSERTAR, unlike the TRINSERTDOCUMENTO triggers, which
    /// use INSERT.
    /// </summary>
    public const string TRINSERTARCXP  = "TR_ADM_INSERTARCXP";
    public const string TRCALCTARJVTA  = "TR_ADM_CALCTARJVTA";
    public const string TRUPDFACTURA   = "TR_ADM_UPDFACTURA";
    /// <summary>
    /// The trigger names use SER, while the procedures PRUPDSRVITEMFAC and PRUPDSRVITEMCOM use SRV.
    /// Triggers and procedures are separate objects.
    /// </summary>
    public const string TRUPDSERITEMFAC= "TR_ADM_UPDSERITEMFAC";
    public const string TRUPDSERITEMCOM= "TR_ADM_UPDSERITEMCOM";
    public const string TRUPDITEMFAC   = "TR_ADM_UPDITEMFAC";
    public const string TRUPDCOMPRA    = "TR_ADM_UPDCOMPRA";
    public const string TRUPDITEMCOM   = "TR_ADM_UPDITEMCOM";

    //tablas y procedimientos que empiezan por Id
    // variables de Dat2Art y Tablas de Interface del programa
   	public const string _IdCodSucu = "CodSucu";
	public const string _IdCodEsta = "CodEsta";
	public const string _IdCodUsua = "CodUsua";
	/// <summary>
	/// Code and description columns come in Cod/Des pairs, such as CodUsua with DesUsua and CodUEst
	/// with DesUEst.
	/// </summary>
	public const string _IdDesUsua = "DesUsua";
    public const string _IdCodUEst = "CodUEst";
    public const string _IdDesUEst = "DesUEst";
	public const string _IdCodClie = "CodClie";
	public const string _IdCodProv = "CodProv";
	public const string _IdCodUbic = "CodUbic";
	public const string _IdCodEmpa = "CodEmpa";
	/// <summary>
	/// Each Cod column shortens its subject to four letters after Cod (CodProd, CodClie, CodVend),
	/// so a column name is not always the full table stem.
	/// </summary>
	public const string _IdCodProd = "CodProd";
	public const string _IdCodZona = "CodZona";
	public const string _IdCodVend = "CodVend";
	public const string _IdCodServ = "CodServ";
	public const string _IdCodMeca = "CodMeca";
	public const string _IdCodOper = "CodOper";
	public const string _IdCodTarj = "CodTarj";
	public const string _IdCodItem = "CodItem";
	public const string _IdCodAlte = "CodAlte";
	public const string _IdCodRete = "CodRete";
	public const string _IdCodBene = "CodBene";
	public const string _IdCodConv = "CodConv";
	public const string _IdCodFacL = "CodFacL";
	public const string _IdCodTaxs = "CodTaxs";
	public const string _IdCodInst = "CodInst";
	public const string _IdCodPago = "CodPago";
	public const string _IdCodOrde = "CodOrde";
	/// <summary>
	/// OCodigo, OTipo and ONumero are separate columns from Codigo, Tipo and Numero.
	/// </summary>
	public const string _IdOCodigo = "OCodigo";
	public const string _IdDescOrder = "DescOrder";
	public const string _IdCCTipo = "CCTipo";
	public const string _IdCCDescrip = "CCDescrip";
	public const string _IdCCPrefix = "CCPrefix"; 
	public const string _IdCCSSW = "CCSSW"; 
	/// <summary>
	/// The CC* columns include server, database, user and password names. These constants hold only
	/// the column names, not the values stored in those columns.
	/// </summary>
	public const string _IdCCServer = "CCServer";
	public const string _IdCCDb = "CCDb";
	public const string _IdCCUser = "CCUser";
	public const string _IdCCPwd = "CCPwd";
	public const string _IdZipCode = "ZipCode";
	/// <summary>
	/// The Numero columns differ only by their last letter (D, R, C, F, P, E, T, N and Z) plus
	/// NumeroD1. All are strings, so choosing the wrong one still compiles.
	/// </summary>
	public const string _IdNumeroD = "NumeroD";
	public const string _IdNumeroR = "NumeroR";
	public const string _IdNumeroC = "NumeroC";
	public const string _IdNumeroF = "NumeroF";
	public const string _IdNumeroP = "NumeroP";
	public const string _IdNumeroE = "NumeroE";
	public const string _IdNumeroT = "NumeroT";
	public const string _IdNumeroN = "NumeroN";
	public const string _IdNumeroZ = "NumeroZ";
	public const string _IdNumeroD1= "NumeroD1";
	/// <summary>
	/// NroCtrol here and NroCtrl in _IdNroCtrl are different columns one letter apart.
	/// </summary>
	public const string _IdNroCtrol= "NroCtrol";
	public const string _IdCorrelUNC= "CorrelUNC";
	public const string _IdNivel    = "Nivel";
	public const string _IdNroLote  = "NroLote";
	public const string _IdNroRegi  = "NroRegi";
	public const string _IdNroPpal  = "NroPpal";
	public const string _IdNroLinea = "NroLinea";
	public const string _IdNroILB   = "NroILB";
	/// <summary>
	/// NroUnico is separate from Unico, held in _IdUnico near the end, and from NroUnicoL below.
	/// </summary>
	public const string _IdNroUnico = "NroUnico";
	public const string _IdNroURecP = "NroURecP";
	public const string _IdNroURetP = "NroURetP";
	public const string _IdNroUTrnB = "NroUTrnB";
	public const string _IdNroUCxP  = "NroUCxP";
	public const string _IdNroUnicoL= "NroUnicoL";
    public const string _IdNroVeces = "NroVeces";
    public const string _IdNroLineaC= "NroLineaC";
	/// <summary>
	/// ID3 is written in capitals, while _IdID3Org is ID3Org and _IdId3Alte is Id_Alte. Take each
	/// value exactly as written.
	/// </summary>
	public const string _IdID3 = "ID3";
	/// <summary>
	/// _IdId3Alte maps to "Id_Alte". This is the only column in the class whose value contains an
	/// underscore.
	/// </summary>
	public const string _IdId3Alte = "Id_Alte";
	public const string _IdID3Org = "ID3Org";
	public const string _IdTipoID = "TipoID";
	public const string _IdTipoID3 = "TipoID3";
	public const string _IdTipoFac = "TipoFac"; 
	/// <summary>
	/// _IdTipoComp maps to "TipoCom", not "TipoComp".
	/// </summary>
	public const string _IdTipoComp = "TipoCom"; 
	public const string _IdTipoOpI = "TipoOpI"; 
	public const string _IdTipoRgo = "TipoRgo";
	public const string _IdTipoRet = "TipoRet";
	/// <summary>
	/// TipoCli here and TipoClie in _IdTipoClie are different columns, as are TipoPrv here and
	/// TipoProv in _IdTipoProv.
	/// </summary>
	public const string _IdTipoCli = "TipoCli";
	public const string _IdTipoPrv = "TipoPrv";
	/// <summary>
	/// TipoCxc and TipoCxP differ in the case of their last letter. Under a case-sensitive
	/// collation that case must match exactly.
	/// </summary>
	public const string _IdTipoCxc = "TipoCxc";
	public const string _IdTipoCxP = "TipoCxP";
	public const string _IdTipoDoc = "TipoDoc";
	public const string _IdTipoPar = "TipoPar";
	public const string _IdTipoOfe = "TipoOfe";
	public const string _IdTipoCnv = "TipoCnv";
	public const string _IdTipoTra = "TipoTra";
	public const string _IdTipoTraE= "TipoTraE";
    public const string _IdTipoAtr = "TipoAtr";
	public const string _IdTipoPVP = "TipoPVP";
	/// <summary>
	/// There are three similar payment-type columns: TipoPag here, TipoPago in _IdTipoPago and
	/// TipoPgo in _IdTipoPgo.
	/// </summary>
	public const string _IdTipoPag = "TipoPag";
	public const string _IdTipoIns = "TipoIns";
	public const string _IdTipoIVA = "TipoIVA";
	/// <summary>
	/// The _id/_Id prefix case varies across this class. It does not change the column value, so
	/// look a constant up by its exact member name.
	/// </summary>
	public const string _idTipoVerif = "TipoVerif";
	public const string _IdActivo    = "Activo";
	public const string _IdTipoNot   = "TipoNot";
	public const string _IdNotifyId  = "NotifyId";
	public const string _idUProfile  = "UProfile";
	/// <summary>
	/// The four Reten columns below these are spelled differently (EstablReten, PtoEmiReten,
	/// FecCadReten and AutSRIReten), so they cannot be built by appending Reten to these names.
	/// </summary>
	public const string _idAutSRI    ="AutSRI";
	public const string _IdFechaSRI  ="FechaSRI";
	public const string _idNroEstable="NroEstable";
	public const string _idPtoEmision="PtoEmision";
	public const string _idEstablReten   ="EstablReten";
	public const string _idPtoEmiReten   ="PtoEmiReten";
	public const string _idFecCadReten   ="FecCadReten";
	public const string _idAutSRIReten   ="AutSRIReten";
    /// <summary>
    /// NroInicio and NroFinal read as a pair, but their constants differ in the case of the prefix:
    /// _IdNroInicio and _idNroFinal.
    /// </summary>
    public const string _IdNroInicio ="NroInicio";
    public const string _idNroFinal  ="NroFinal";
    public const string _IdNroSerial  ="NroSerial";
    public const string _IdKeySerial  ="KeySerial";

    public const string _IdHostService= "HostService";
    public const string _IdPortService = "PortService";
	public const string _IdServiceType ="ServiceType";
	public const string _IdServiceId   ="ServiceId";
	public const string _IdUserId      ="UserId";
	public const string _IdSMSLogin    ="SMSLogin";
	public const string _IdSMSPassword ="SMSPassword";
    public const string _IdIdUserNot  ="IdUserNot";
    public const string _IdIdAppNot = "IdAppNot";

	/// <summary>
	/// Profile and UProfile (in _idUProfile) are separate columns.
	/// </summary>
	public const string _IdProfile  ="Profile";
	public const string _IdOTipo    = "OTipo";
	public const string _IdONumero  = "ONumero";
	public const string _IdDescrip  = "Descrip";
	/// <summary>
	/// Descrip, DescripAll and DescripExt are three columns, and Descripcion in _IdDescripcion is a
	/// fourth.
	/// </summary>
	public const string _IdDescripAll  = "DescripAll";
    public const string _IdDescripExt = "DescripExt";
	public const string _IdNombre1     = "Nombre1";
	public const string _IdNombre2     = "Nombre2";
	public const string _IdApellido1   = "Apellido1";
	public const string _IdApellido2   = "Apellido2";
	public const string _IdPais     = "Pais";
	public const string _IdEstado   = "Estado";
	public const string _IdPermiso   = "Permiso";
    public const string _IdEdoPago   = "EdoPago";
    public const string _IdNroIDOP   = "NroIDOP";
    public const string _idNoConc    = "NoConc";
    public const string _idOpeRel    = "OpeRel";
	public const string _IdMunicipio= "Municipio";
	public const string _IdCiudad   = "Ciudad";
	/// <summary>
	/// The S-prefixed location columns, SPais to SMunicipio, are separate from Pais to Municipio.
	/// </summary>
	public const string _IdSPais     = "SPais";
	public const string _IdSEstado   = "SEstado";
	public const string _IdSCiudad   = "SCiudad";
	public const string _IdSMunicipio= "SMunicipio";
	public const string _IdClase     = "Clase";
	public const string _IdEmail     = "Email";
	public const string _IdTelef     = "Telef";
	public const string _IdFax       = "Fax";
	public const string _IdTitulo    = "Titulo";
	public const string _IdNIT    = "NIT";
	/// <summary>
	/// The constant is _IdRif in mixed case, but the value is RIF in capitals.
	/// </summary>
	public const string _IdRif    = "RIF";
	public const string _IdEsVenta   = "EsVenta";
	public const string _IdEsCompra  = "EsCompra";
	public const string _IdEsExento  = "EsExento";
	public const string _IdCambio   = "Cambio";
	public const string _IdCosto   = "Costo";
	public const string _IdCostoMes= "CostoMes";
	public const string _IdUtilidad= "Utilidad";
	public const string _IdPrecio  = "Precio";
	public const string _IdPrecioI = "PrecioI";
	public const string _IdDocImpo = "DocImpo";
	public const string _IdPrecioU  = "PrecioU";
	public const string _IdPrecioIU = "PrecioIU";
	public const string _IdMtoTaxU  = "MtoTaxU";
	public const string _IdCantMayor = "CantMayor";
	public const string _IdAdicional = "Adicional";
	/// <summary>
	/// Cantidad has five suffixed forms here (O, C, U, A and UA), and each is its own column.
	/// </summary>
	public const string _IdCantidad  = "Cantidad";
	public const string _IdCantidadO = "CantidadO";
	public const string _IdCantidadC = "CantidadC";
	public const string _IdCantidadU = "CantidadU";
	public const string _IdCantidadA = "CantidadA";
	public const string _IdCantidadUA = "CantidadUA";
	public const string _IdRefere = "Refere";
	public const string _IdMarca = "Marca";
    public const string _IdUndEmpaq = "UndEmpaq";
    public const string _IdCantEmpaq = "CantEmpaq";
    /// <summary>
    /// The values are "CostAct", "CostPro" and "CostAnt", which are shorter than the constant
    /// names.
    /// </summary>
    public const string _IdCostoAct= "CostAct";
    public const string _IdCostoPro= "CostPro";
    public const string _IdCostoAnt= "CostAnt";
    /// <summary>
    /// Unlike the three columns above, CostoFinal keeps the full word Costo.
    /// </summary>
    public const string _IdCostoFinal="CostoFinal";
	public const string _IdCompro  = "Compro";
	public const string _IdComproU = "ComproU";
	public const string _IdTotalItem="TotalItem";
	public const string _IdMtoTotal = "MtoTotal";
	public const string _IdPeso     = "Peso";
	public const string _IdMovil     = "Movil";
	public const string _IdNumero      = "Numero";
	public const string _IdMensaje     = "Mensaje";
	public const string _IdVolumen  = "Volumen";
	public const string _IdUndVol    = "UndVol";
	public const string _IdPedido  = "Pedido";
	public const string _IdSolici  = "Solici";
	public const string _IdMinimo     = "Minimo";
	public const string _IdMaximo     = "Maximo";
	public const string _IdTara     = "Tara";
	public const string _IdDiasEntr   = "DiasEntr";
	public const string _IdUsuario    = "Usuario";
	public const string _IdRepresent  = "Represent";
	public const string _IdDirec  = "Direc";
	public const string _IdPeriodo = "Periodo";
	public const string _IdMonto = "Monto";
	public const string _IdPorcent = "Porcent";
	public const string _IdMontoNeto = "MontoNeto";
	public const string _IdOtrosC = "OtrosC";
    public const string _IdFechaI  = "FechaI";
    public const string _idPropina = "Propina";
	public const string _IdSaldo = "Saldo";
	public const string _IdMesesPtos = "MesesPtos";
	public const string _IdSaldoPtos = "SaldoPtos";
	public const string _IdValorPtos = "ValorPtos";
	public const string _IdPagosA    = "PagosA";
	public const string _IdRetenIVA  = "RetenIVA";
    public const string _IdUnidad    = "Unidad";
    /// <summary>
    /// The single-letter Fecha columns (FechaL, E, P, R, O and V) and FechaD1 are all distinct;
    /// only the suffix tells them apart.
    /// </summary>
    public const string _IdFechaL    = "FechaL";
    public const string _IdFechaE    = "FechaE";
    public const string _IdFechaP    = "FechaP";
    public const string _IdFechaR    = "FechaR";
    public const string _IdFechaD1   = "FechaD1";
    public const string _IdFechaO    = "FechaO";
    public const string _IdFechaV    = "FechaV";
    public const string _IdDocument  = "Document";
    public const string _IdFromTran  = "FromTran";
    public const string _IdExDecimal = "ExDecimal";
    public const string _IdFrecuencia = "Frecuencia";
	/// <summary>
	/// These columns begin with DEs and a capital E, and the Es columns below are a separate set
	/// even where the stem matches: DEsCorrel and EsCorrel both exist.
	/// </summary>
	public const string _IdDEsComp = "DEsComp";
	public const string _IdDEsSeri = "DEsSeri";
	public const string _IdDEsLote = "DEsLote";
	public const string _IdDEsComi = "DEsComi";
	/// <summary>
	/// _IdEsVence maps to "DEsVence" and belongs with the DEs* columns above it.
	/// </summary>
	public const string _IdEsVence = "DEsVence";
	public const string _IdDEsTabla  = "DEsTabla";
	public const string _IdDEsCorrel = "DEsCorrel";
	public const string _IdDigitosC  = "DigitosC";
    public const string _IdEsFijo     = "EsFijo";
    public const string _IdEsEnser    = "EsEnser";
    public const string _IdEsCorrel   = "EsCorrel";
	public const string _IdEsImport = "EsImport";
    public const string _IdEsTitulo   = "EsTitulo";
    public const string _IdEsOferta   = "EsOferta";
	public const string _IdEsEmpaque  = "EsEmpaque";
    public const string _IdEsTaxVenta = "EsTaxVenta";
    public const string _IdEsTaxCompra= "EsTaxCompra";
    public const string _IdEsPesa     = "EsPesa";
    public const string _IdEsMoneda   = "EsMoneda";
	/// <summary>
	/// The EsComi flags carry the two-letter suffixes PV, TV, TC, TU, UT, DT and TM. TU and UT are
	/// different columns.
	/// </summary>
	public const string _IdEsComiPV   = "EsComiPV";
	public const string _IdEsComiTV  = "EsComiTV";
	public const string _IdEsComiTC  = "EsComiTC";
	public const string _IdEsComiTU  = "EsComiTU";
	public const string _IdEsComiUT  = "EsComiUT";
    public const string _IdEsComiDT = "EsComiDT";
	public const string _IdEsComiTM = "EsComiTM";
    public const string _IdComision   = "Comision";
    public const string _IdComisionM   = "ComisionM";
    public const string _IdComiVta    = "ComiVta";
    public const string _IdComiCob    = "ComiCob";
    public const string _IdEsPorCost  = "EsPorCost";
    public const string _IdEsPorComi  = "EsPorComi";
	/// <summary>
	/// The commission amounts come in Vta and Cob forms, each with a D variant, giving four
	/// columns.
	/// </summary>
	public const string _IdMtoComiVta = "MtoComiVta";
	public const string _IdMtoComiCob = "MtoComiCob";
	public const string _IdMtoComiVtaD= "MtoComiVtaD";
	public const string _IdMtoComiCobD= "MtoComiCobD";
	public const string _IdCuenta     = "Cuenta";
    public const string _IdAfiliado   = "Afiliado";
    public const string _IdTerminal   = "Terminal";
    public const string _IdAprobado   = "Aprobado";
    public const string _IdTraza   = "Traza";

    /// <summary>
    /// The three Value columns are split by the suffixes Int, Str and Dec.
    /// </summary>
    public const string _IdFieldName   = "FieldName";
    public const string _IdValueInt    = "ValueInt";
    public const string _IdValueStr    = "ValueStr";
    public const string _IdValueDec    = "ValueDec";

    /// <summary>
    /// The U columns come in triples of Fecha, Monto and Numero for each of V, C and P, nine in
    /// all.
    /// </summary>
    public const string _IdFechaUV  = "FechaUV";
    public const string _IdMontoUV  = "MontoUV";
    public const string _IdNumeroUV = "NumeroUV";
    public const string _IdFechaUC  = "FechaUC";
    public const string _IdMontoUC  = "MontoUC";
    public const string _IdNumeroUC = "NumeroUC";
    public const string _IdFechaUP  = "FechaUP";
    public const string _IdMontoUP  = "MontoUP";
    public const string _IdNumeroUP = "NumeroUP";
    public const string _IdImagen   = "Imagen";
    public const string _IdImgURL   = "ImgURL";
    public const string _IdDescto   = "Descto";
    public const string _IdCredito  = "Credito";
    public const string _IdMontoMEx = "MontoMEx";
    public const string _IdSaldoMEx = "SaldoMEx";
    public const string _IdContado  = "Contado";
    /// <summary>
    /// Counter and amount columns use both the Cnt and Nro prefixes beside Mto, as in CntVentas,
    /// MtoVentas and NroFacts. Check which prefix a given column uses.
    /// </summary>
    public const string _IdCntInicial= "CntInicial";
    public const string _IdCntVentas = "CntVentas";
    public const string _IdMtoVentas = "MtoVentas";
    public const string _IdMtoCompra = "MtoCompra";
    public const string _IdCntCompra = "CntCompra";
    public const string _IdNroFacts  = "NroFacts";
    public const string _IdNroComps  = "NroComps";
    public const string _IdNroDevol  = "NroDevol";
    public const string _IdMtoDevol  = "MtoDevol";
    public const string _IdMtoPagos  = "MtoPagos";
    public const string _IdNroPagos  = "NroPagos";
    public const string _IdMtoNDebito= "MtoNDebito";
    public const string _IdNroNDebito= "NroNDebito";
    public const string _IdMtoNCredito="MtoNCredito";
    public const string _IdNroNCredito="NroNCredito";
    public const string _IdMtoCargos = "MtoCargos";
    public const string _IdCntCargos = "CntCargos";
    public const string _IdMtoDescarg= "MtoDescarg";
    public const string _IdCntDescarg= "CntDescarg";
    public const string _IdMtoTraslad= "MtoTraslad";
    public const string _IdCntTraslad= "CntTraslad";
    public const string _IdMtoRetenImp="MtoRetenImp";
    public const string _IdMtoReten   = "MtoReten";
    public const string _IdRango      = "Rango";
    public const string _IdNotas      = "Notas";
    public const string _IdTabVtaR    = "TabVtaR";
    public const string _IdTabVtaM    = "TabVtaM";
    public const string _IdFactor     = "Factor";
    public const string _IdFactorM    = "FactorM";
    public const string _IdUsaFactorM = "UsaFactorM";
    public const string _IdSimbFac    = "SimbFac";
    public const string _IdEsBase     = "EsBase";
    public const string _IdMoneda     = "Moneda";
    public const string _IdSimbol     = "Simbol";
    /// <summary>
    /// _IdVersion is the column "IdVersion", not the version numbers defined at the top of the
    /// class.
    /// </summary>
    public const string _IdVersion    = "IdVersion";
    /// <summary>
    /// IdVerXtra, like IdVersion above, keeps Id inside the value, unlike most columns.
    /// </summary>
    public const string _IdVerXtra    = "IdVerXtra";
    public const string _IdLenCorrel  = "LenCorrel";
    public const string _IdMesCurso   = "MesCurso";
    public const string _IdMesTran    = "MesTran";
    public const string _IdMesOC      = "MesOC";
    public const string _IdMesPrf     = "MesPrf";
    /// <summary>
    /// PreFac and PreFacPV are different from PrxFact and PrxFactPV below; Pre and Prx are
    /// different stems.
    /// </summary>
    public const string _IdPreFac     = "PreFac";
    public const string _IdPreFacPV   = "PreFacPV";
    public const string _IdCorrelPrd  = "CorrelPrd";
    public const string _IdPrxCodePrd = "PrxCodePrd";
    public const string _IdPrxNotaDes = "PrxNotaDes";
    public const string _IdPrxRecibo  = "PrxRecibo";
    public const string _IdPrxODPago  = "PrxODPago";
    public const string _IdPrxNotaCr  = "PrxNotaCr";
    public const string _IdPrxNotaDb  = "PrxNotaDb";
    public const string _IdPrxNotaCrNoI  = "PrxNotaCrNoI";
    public const string _IdPrxFact    = "PrxFact";
    public const string _IdPrxFactPV  = "PrxFactPV";
    public const string _IdPrxFactEs  = "PrxFactEs";
    public const string _IdPrxNotaEn  = "PrxNotaEn";
    public const string _IdPrxProf    = "PrxProf";
    public const string _IdPrxOferta  = "PrxOferta";
    public const string _IdPrxDevVta  = "PrxDevVta";
    public const string _IdPrxDevNEV  = "PrxDevNEV";
    public const string _IdPrxDevNEC  = "PrxDevNEC";
    public const string _IdPrxTras    = "PrxTras";
    public const string _IdPrxDesc    = "PrxDesc";
    public const string _IdPrxOpIEsp  = "PrxOpIEsp";
    public const string _IdPrxOrdenC  = "PrxOrdenC";
    /// <summary>
    /// _IdPrxCompraE maps to "PrxCompE", and _IdPrxAjuste further down maps to "PrxAjust".
    /// </summary>
    public const string _IdPrxCompraE = "PrxCompE";
    public const string _IdPrxCargo   = "PrxCargo";
    public const string _IdPrxCotiza  = "PrxCotiza";
    public const string _IdPrxRetenIVA= "PrxRetenIVA";
    public const string _IdPrxImpue   = "PrxImpue";
    public const string _IdPrxAjuste  = "PrxAjust";
    public const string _IdPrxPlani   = "PrxPlani";
    public const string _IdPrxPedido  = "PrxPedido";
    /// <summary>
    /// The three PrxCierre columns end in X, D and Z, and that letter is part of each column name.
    /// </summary>
    public const string _IdPrxCierreX = "PrxCierreX";

    public const string _IdPrxCierreD = "PrxCierreD";
    public const string _IdPrxCierreZ = "PrxCierreZ";

    public const string _IdNumPedido  = "NumPedido";
    public const string _IdMtoExtraG  = "MtoExtraG";
    /// <summary>
    /// Redond and RedTotal are separate columns.
    /// </summary>
    public const string _IdRedond     = "Redond";
    public const string _IdRedTotal   = "RedTotal";
    public const string _IdObliOper   = "ObliOper";
    public const string _IdImpFleteV  = "ImpFleteV";
    public const string _IdImpFleteC  = "ImpFleteC";
    public const string _IdAutoReten  = "AutoReten";
    /// <summary>
    /// PorctReten here and PorctRet in _IdPorctRet are different columns, as are BaseReten and
    /// BaseRet.
    /// </summary>
    public const string _IdPorctReten = "PorctReten";
    public const string _IdPedirNCtrl = "PedirNCtrl";
    public const string _IdRetenISLR  = "RetenISLR";
    public const string _IdPaswLim    = "PaswLim";
    public const string _IdPrinter    = "Printer";
    public const string _IdObserva    = "Observa";
    public const string _IdMontoMax   = "MontoMax";
    /// <summary>
    /// _idMtoDocA maps to "MontoDocA".
    /// </summary>
    public const string _idMtoDocA   = "MontoDocA";
    public const string _IdPromPago   = "PromPago";
    public const string _IdPuestoI   = "PuestoI";
    /// <summary>
    /// The Ex columns mix spellings, such as ExInicial beside ExUndIni and ExFinal beside
    /// ExUndFinal. Each name is its own column.
    /// </summary>
    public const string _IdExInicial  = "ExInicial";
    public const string _IdExUndIni  = "ExUndIni";
    public const string _IdExisten     = "Existen";
    public const string _IdExistAnt    = "ExistAnt";
    public const string _IdExistAntU   = "ExistAntU";
    public const string _IdExUnidad    = "ExUnidad";
    public const string _IdExFinal     = "ExFinal";
    public const string _IdExUndFinal  = "ExUndFinal";
    public const string _IdFaltante    = "Faltante";
    public const string _IdUnidPed     = "UnidPed";
    public const string _IdCantPed     = "CantPed";
    public const string _IdUnidCom     = "UnidCom";
    public const string _IdCantCom     = "CantCom";
    public const string _IdDiasDif     = "DiasDif";
    public const string _IdBaseReten   = "BaseReten";
    public const string _IdImpuesto    = "Impuesto";
    public const string _IdMtoTotReten = "MtoTotReten";
    public const string _IdMtoTips     = "MtoTips";
    public const string _IdMtoIngreso  = "MtoIngreso";
    public const string _IdIntMora     = "IntMora";
    public const string _IdEsConve     = "EsConve";
    public const string _IdEsCredito   = "EsCredito";
    /// <summary>
    /// LimiteCred and LimitCred in _IdLimitCred differ by one letter and are two columns.
    /// </summary>
    public const string _IdLimiteCred  = "LimiteCred";
    public const string _IdDiasCred    = "DiasCred";
    public const string _IdEsToleran   = "EsToleran";
    public const string _IdDiasTole    = "DiasTole";
    public const string _IdMtoMaxCred  = "MtoMaxCred";
    public const string _IdMedida      = "Medida";
    public const string _IdDesde       = "Desde";
    public const string _IdHasta       = "Hasta";
    /// <summary>
    /// This constant uses _ID in capitals; the value is Sustraendo.
    /// </summary>
    public const string _IDSustraendo  = "Sustraendo";
    public const string _IdSaldoOrg    = "SaldoOrg";
	public const string _IdSaldoAct = "SaldoAct";
    public const string _idFechaC1 = "FechaC1";
    public const string _IdFechaC2 = "FechaC2";
    public const string _IdPrxConc = "PrxConc";
    public const string _IdInvChe = "InvChe";
    public const string _IdPDB = "PDB";
    public const string _IdMemo = "Memo";
    public const string _IdMesesH = "MesesH";
    public const string _IdVNoCh = "VNoCh";
    public const string _IdVNoDp = "VNoDp";
    public const string _IdVNoNc = "VNoNc";
    public const string _IdVNoNd = "VNoNd";
    /// <summary>
    /// _IdNOpe and _NOpe further down both hold "NOpe". Either constant addresses the same column.
    /// </summary>
    public const string _IdNOpe = "NOpe";
    public const string _IdBeneficiario = "Beneficiario";
    public const string _IdTipoPgo = "TipoPgo";
    public const string _IdDescPgo = "DescPgo";
    public const string _IdDctoPgo = "DctoPgo";
    public const string _IdMontoE = "MontoE";
    public const string _IdNBanco = "NBanco";
    public const string _IdPlazaC = "PlazaC";
    public const string _IdMontoC = "MontoC";
    public const string _IdFechaC = "FechaC";
    public const string _IdMontoBT = "MontoBT";
    public const string _IdBaseIT = "BaseIT";
    public const string _IdComiT = "ComiT";
    public const string _IdImpT = "ImpT";
    public const string _IdNetoT = "NetoT";
    public const string _IdFechaT = "FechaT";
    public const string _IdUDcto = "UDcto";
    public const string _IdTercero = "Tercero";
    /// <summary>
    /// CodCentro and CodCenCto in _IdCodCenCto are two columns, as are Tercero and CodTercero.
    /// </summary>
    public const string _IdCodCentro = "CodCentro";
    public const string _IdCenCtoIdb = "CenCtoIdb";
    public const string _IdCtaCF = "CtaCF";
    public const string _IdCtaTer = "CtaTer";
    public const string _IdCtaCC = "CtaCC";
    public const string _IdCtaBase = "CtaBase";
    public const string _IdNroComp = "NroComp";
    public const string _IdConsolidado = "Consolidado";
    public const string _IdFConsolidado = "FConsolidado";
    public const string _IdNroEgreso = "NroEgreso";
    /// <summary>
    /// MtoDebito, MtoDeb and MtoDb (in _IdMtoDb) are three distinct column names.
    /// </summary>
    public const string _IdMtoDebito = "MtoDebito";
    /// <summary>
    /// DctoOrigen, MtoOrigen and BeneOrigen have shorter twins in the banking group (DctoOri,
    /// MtoOri and BeneOri), and the two sets are separate columns.
    /// </summary>
    public const string _IdDctoOrigen = "DctoOrigen";
    public const string _IdMtoOrigen = "MtoOrigen";
    public const string _IdBeneOrigen = "BeneOrigen";
    public const string _IdMtoDeb = "MtoDeb";
    public const string _IdEsTransf = "EsTransf";
    public const string _IdNMovim = "NMovim";
    /// <summary>
    /// _IdEsCuenta/_EsCuenta and _IdEsTransf/_EsTransf are pairs that hold the same value, so each
    /// pair names one column.
    /// </summary>
    public const string _IdEsCuenta = "EsCuenta";
    public const string _IdDH = "DH";
    public const string _IdNMo = "NMo";
    public const string _IdBaseTr = "BaseTr";
    /// <summary>
    /// The constant has a capital L, _IdFLujoE, but the value is FlujoE.
    /// </summary>
    public const string _IdFLujoE = "FlujoE";
    public const string _IdSiCenCto = "SiCenCto";
    public const string _IdSiCentro = "SiCentro";
    public const string _IdSiTercero = "SiTercero";
    public const string _IdCodCenCto = "CodCenCto";
    public const string _IdCodTercero = "CodTercero";
    public const string _IdIOE = "IOE";
    public const string _IdCtaConc = "CtaConc";
    public const string _IdRTransf = "RTransf";
    public const string _IdNomSuc = "NomSuc";
    public const string _IdSaldoC1 = "SaldoC1";
    public const string _IdSaldoC2 = "SaldoC2";
    public const string _IdEsLibroI = "EsLibroI";
    public const string _IdBaseImpo = "BaseImpo";
    /// <summary>
    /// Here too the case differs: _IdDetalCHQ maps to DetalChq.
    /// </summary>
    public const string _IdDetalCHQ = "DetalChq";
    public const string _IdEsReten = "EsReten";
    public const string _IdEsRetenIVA = "EsRetenIVA";
    public const string _IdEsUnPago = "EsUnPago";
    /// <summary>
    /// EsNotaCred here and EsNotaCre in _IdEsNotaCre differ by the final d.
    /// </summary>
    public const string _IdEsNotaCred = "EsNotaCred";
    public const string _IdAfectaVta = "AfectaVta";
    public const string _IdAfectaComi = "AfectaComi";
    public const string _IdEsChqDev = "EsChqDev";
    public const string _IdAfectaVend = "AfectaVend";
    public const string _IdUltIntMora = "UltIntMora";
    public const string _IdPrxVisita = "PrxVisita";
    public const string _IdEsNotaDebi = "EsNotaDebi";
    /// <summary>
    /// AfectaCom, AfectaComi and AfectaC are three columns.
    /// </summary>
    public const string _IdAfectaCom = "AfectaCom";
    public const string _IdFletes = "Fletes";
    public const string _IdDocOrg = "DocOrg";
    public const string _IdTGravable = "TGravable";
    public const string _IdTExento = "TExento";
    public const string _IdTDevExento = "TDevExento";
    public const string _IdDevMtoTotal = "DevMtoTotal";
    public const string _IdDevMtoTax = "DevMtoTax";
    public const string _IdCostoPrd = "CostoPrd";
    public const string _IdCostoSrv = "CostoSrv";
    public const string _IdDesctoP = "DesctoP";
    /// <summary>
    /// Each Cancel column takes one letter: I, E, T, C, D, A, G or P. RetencT sits among them with
    /// the same T suffix as CancelT.
    /// </summary>
    public const string _IdCancelI = "CancelI";
    public const string _IdCancelE = "CancelE";
    public const string _IdCancelT = "CancelT";
    public const string _IdRetencT = "RetencT";
    public const string _IdCancelC = "CancelC";
    public const string _IdCancelD = "CancelD";
    public const string _IdCancelA = "CancelA";
    public const string _IdCancelG = "CancelG";
    public const string _IdCancelP = "CancelP";
    public const string _IdMtoExtra = "MtoExtra";
	public const string _IdPctAnual = "PctAnual";
	public const string _IdPctManejo = "PctManejo";
	public const string _IdMtoInt = "MtoInt";
	public const string _IdMtoFinanc = "MtoFinanc";
	public const string _IdTotalPrd = "TotalPrd";
    public const string _IdTotalSrv = "TotalSrv";
	public const string _IdOrdenC = "OrdenC";
	public const string _IdNGiros = "NGiros";
	public const string _IdNMeses = "NMeses";
	public const string _IdAutori = "Autori";
	public const string _IdRespon = "Respon";
	public const string _IdUsoMat = "UsoMat";
	public const string _IdUsoInterno = "UsoInterno";
	public const string _IdSigno = "Signo";
    public const string _IdOrgTax = "OrgTax";
    public const string _IdMtoTax = "MtoTax";
	public const string _IdEsServ = "EsServ";
	public const string _IdEsUnid = "EsUnid";
	public const string _IdEsCosto = "EsCosto";
	public const string _IdEsPorct = "EsPorct";
	public const string _IdEsPartic = "EsPartic";
	public const string _IdEsFreeP = "EsFreeP";
    public const string _IdUsaServ = "UsaServ";
    public const string _IdDetalle = "Detalle";
    public const string _IdInsPadre = "InsPadre";
    /// <summary>
    /// _IdAtrib maps to "Atributos".
    /// </summary>
    public const string _IdAtrib = "Atributos";
    public const string _IdMsgErr = "MsgErr";
    public const string _IdError = "Error";
    public const string _IdNumInt = "NumInt";
    public const string _IdStatus = "Status";

    public const string _IdTipoPago = "TipoPago";
    public const string _IdDescripPago = "DescripPago";
    public const string _IdEntidad = "Entidad";

	public const string _IdNDefAPP = "NDefAPP";
	public const string _IdNroAPP = "NroAPP";
	public const string _IdTipoCDT = "TipoCDT";

    // herramientas de Banco
	public const string _IdNCampo   = "NCampo";
	public const string _IdTipoDat  = "TipoDat";
	public const string _IdData     = "Data";
	public const string _IdFormato  = "Formato";
	public const string _IdAlineacion= "Alineacion";
    public const string _IdNroCuenta = "NroCuenta";
    public const string _IdNroCtrl   = "NroCtrl";
    public const string _IdCodTbl    = "CodTbl";
    public const string _IdAliasGrp   = "AliasGrp";
    public const string _IdNombreGrp  = "NombreGrp";
    public const string _IdNumGrp  = "NumGrp";
    public const string _IdNroOper  = "NroOper";
    public const string _IdFecTrn   = "FecTrn";
    /// <summary>
    /// NumOpe is separate from NOpe (_IdNOpe and _NOpe) and from NroOper just above.
    /// </summary>
    public const string _IdNumOpe   = "NumOpe";
    public const string _IdPDtaReq  = "PDtaReq";
    public const string _IdPosCpo   = "PosCpo";
    public const string _IdCodigo   = "Codigo";
    public const string _IdCodAI    = "CodAI";
    /// <summary>
    /// EsTrans here and EsTransf in _IdEsTransf and _EsTransf differ by the final f.
    /// </summary>
    public const string _IdEsTrans  = "EsTrans";
    public const string _IdAliasCpo = "AliasCpo";
    public const string _IdNombCpo  = "NombCpo";
    public const string _IdTipoCpo  = "TipoCpo";
    public const string _IdLongitud = "Longitud";
    public const string _IdRequerido= "Requerido";
    public const string _IdCBusqueda= "CBusqueda";
    public const string _IdOrden    = "Orden";
    public const string _IdTipAcc   = "TipAcc";
    public const string _IdMaxCheque= "MaxCheque";
    public const string _IdDiasD      = "DiasD";
	public const string _IdIChequeNE  = "IChequeNE";
	public const string _IdICEgreso   = "ICEgreso"; 
	/// <summary>
	/// The banking counters PrxCEgreso, PrxDeposito, PrxNDebito, PrxNCredito, PrxNDDB and PrxCheque
	/// are separate from PrxNotaDb and PrxNotaCr above.
	/// </summary>
	public const string _IdPrxCEgreso = "PrxCEgreso"; 
	public const string _IdPrxDeposito= "PrxDeposito";
	public const string _IdPrxNDebito = "PrxNDebito";
	public const string _IdPrxNCredito= "PrxNCredito";
	public const string _IdPDebBan    = "PDebBan";
	public const string _IdStDta      = "StDta";
	public const string _IdAlertarND  = "AlertarND";
    public const string _IdMOpeConc = "MOpeConc";
    public const string _IdConsolida = "Consolida";
    public const string _IdDirContab = "DirContab";
    public const string _IdDirDtaCont = "DirDtaCont";
	public const string _IdSTit = "STit";
	public const string _IdACtas = "ACtas";
	public const string _IdRUsed = "RUsed";
	/// <summary>
	/// CodBanco and CodBanc in _IdCodBanc are two columns one letter apart.
	/// </summary>
	public const string _IdCodBanco = "CodBanco";
	public const string _IdDesBanco = "DesBanco";
	public const string _IdTipBanco = "TipBanco";
	public const string _IdTitRpt   = "TitRpt";
	public const string _IdFecRpt   = "FecRpt";
	public const string _IdMtoRpt   = "MtoRpt";
	public const string _IdMtoTxt   = "MtoTxt";
	public const string _IdCtaContab= "CtaContab";
	public const string _IdIDB      = "IDB";
	public const string _IdCtaDebito= "CtaDebito";
	public const string _IdPrxNDDB  = "PrxNDDB";
	public const string _IdIFmBco   = "IFmBco";
	public const string _IdFmtBco   = "FmtBco";
	public const string _IdOFmBco   = "OFmBco";
	/// <summary>
	/// Direccion1 to Direccion3 are different from Direc, Direc1 and Direc2 elsewhere.
	/// </summary>
	public const string _IdDireccion1 = "Direccion1";
	public const string _IdDireccion2 = "Direccion2";
	public const string _IdDireccion3 = "Direccion3";
	public const string _IdGerente    = "Gerente";
	public const string _IdPrxCheque  = "PrxCheque";
	public const string _IdTipBen     = "TipBen";
	public const string _IdConcepto1  = "Concepto1";
	public const string _IdConcepto2  = "Concepto2";
	public const string _IdConcepto3  = "Concepto3";
	public const string _IdCDCD       = "CDCD";
	public const string _IdFechaLib   = "FechaLib";
	public const string _IdCodOpFr    = "CodOpFr";
	public const string _IdCodigoT    = "CodigoT";
	public const string _IdIEA        = "IEA";
	public const string _IdGrupo    = "Grupo";
	public const string _IdEsBanco  = "EsBanco";
	public const string _IdTipoAcum = "TipoAcum";
	public const string _IdCreditos = "Creditos";
	public const string _IdDebitos  = "Debitos";
	public const string _IdCRefer   = "CRefer";
	public const string _IdKeyCor   = "KeyCor";
	public const string _IdAOD        = "AOD";
	/// <summary>
	/// Documento, Document, Document1 and Document2 are four columns.
	/// </summary>
	public const string _IdDocumento  = "Documento";
	public const string _IdComentario1= "Comentario1";
	public const string _IdComentario2= "Comentario2";
	public const string _IdComentario3= "Comentario3";
	public const string _IdOBCP       = "OBCP";
	public const string _IdMonto1  = "Monto1";
	public const string _IdMonto2  = "Monto2";
	public const string _IdDctoOri = "DctoOri";
	public const string _IdBeneOri = "BeneOri";
	public const string _IdMtoOri  = "MtoOri";
	public const string _IdFecConc = "FecConc";
	public const string _IdMtoDb   = "MtoDb";
	public const string _IdMtoCr   = "MtoCr";
	public const string _IdMtoOp   = "MtoOp";
	public const string _IdCtaIDB  = "CtaIDB";
	public const string _IdDCtaIDB = "DCtaIDB";
	public const string _IdMtoIDB  = "MtoIDB";
	public const string _IdEsIDB   = "EsIDB";
	public const string _IdSaldoI  = "SaldoI";
	/// <summary>
	/// These counters make sixteen columns: the No and Mt forms for Depo, Cred, Cheq and NDeb, each
	/// ending in C and in T, so 2 × 4 × 2 = 16.
	/// </summary>
	public const string _IdNoDepoC = "NoDepoC";
	public const string _IdNoCredC = "NoCredC";
	public const string _IdNoCheqC = "NoCheqC";
	public const string _IdNoNDebC = "NoNDebC";
	public const string _IdMtDepoC = "MtDepoC";
	public const string _IdMtCredC = "MtCredC";
	public const string _IdMtCheqC = "MtCheqC";
	public const string _IdMtNDebC = "MtNDebC";
	public const string _IdNoDepoT = "NoDepoT";
	public const string _IdNoCredT = "NoCredT";
	public const string _IdNoCheqT = "NoCheqT";
	public const string _IdNoNDebT = "NoNDebT";
	public const string _IdMtDepoT = "MtDepoT";
	public const string _IdMtCredT = "MtCredT";
	public const string _IdMtCheqT = "MtCheqT";
	public const string _IdMtNDebT = "MtNDebT";
	public const string _IdFechaF  = "FechaF";
	public const string _IdSaldoF  = "SaldoF";
	public const string _IdSaldoLib  = "SaldoLib";
	public const string _IdFechaPP = "FechaPP";
	public const string _IdAvisar = "Avisar";
	public const string _IdSiempre = "Siempre";
	/// <summary>
	/// NPagos, NroPagos and MtoPagos are distinct columns.
	/// </summary>
	public const string _IdNPagos = "NPagos";
	public const string _IdComentario = "Comentario";
	/// <summary>
	/// Clase has no _Id prefix and holds the same "Clase" as _IdClase.
	/// </summary>
	public const string Clase        = "Clase";
	public const string _IdPorctRet = "PorctRet";
	public const string _IdBaseRet = "BaseRet";
	public const string _IdImpuestoR = "ImpuestoR";
	public const string _IdImpuestoM= "ImpuestoM";
	public const string _IdDirec1     = "Direc1";
	public const string _IdDirec2     = "Direc2";
	public const string _IdTipoClie = "TipoClie";
	public const string _IdEsGranCont = "EsGranCont";
	public const string _IdLimitCred= "LimitCred";
	public const string _IdFechaInicio = "FechaInicio";
	public const string _IdSaldoP = "SaldoP";
	public const string _IdFechaEmi = "FechaEmi";
	public const string _IdTipo = "Tipo";
	public const string _IdTipoMone = "TipoMone";
	public const string _IdDocument1 = "Document1";
	public const string _IdDocument2 = "Document2";
	public const string _IdMontoTran = "MontoTran";
	public const string _IdSaldoTran = "SaldoTran";
    public const string _IdMtoRetenido = "MtoRetenido";
    public const string _IdCodeReten = "CodeReten";
    /// <summary>
    /// CodeReten and CodeRet are two columns, and both differ from CodRete in _IdCodRete, which
    /// uses Cod rather than Code.
    /// </summary>
    public const string _IdCodeRet = "CodeRet";
    public const string _IdEsMultReten="EsMultReten";
    public const string _IdComisionNC="ComisionNC";
	public const string _IdVend="Vend";
	public const string _IdTjtaC="TjtaC";
	public const string _IdTjtaM="TjtaM";
	public const string _IdTipoProv="TipoProv";
	public const string _IdEsNotaCre = "EsNotaCre";
	public const string _IdAfectaC = "AfectaC";
	public const string _IdIOri = "IOri";
	/// <summary>
	/// FechaUU adds a U suffix to the FechaUV, UC and UP set above, but it has no matching Monto or
	/// Numero column here.
	/// </summary>
	public const string _IdFechaUU = "FechaUU";
	/// <summary>
	/// _IdSDataF and _IdSData both hold "SData". Both constants address one column.
	/// </summary>
	public const string _IdSDataF  = "SData";
	public const string _IdSData   = "SData";
	/// <summary>
	/// SData1 to SData3 are numbered columns alongside SData.
	/// </summary>
	public const string _IdSData1   = "SData1";
	public const string _IdSData2   = "SData2";
	public const string _IdSData3   = "SData3";
	public const string _IdModulo   = "Modulo";
	public const string _idCodParm = "CodParm";
	public const string _idCodNivl = "CodNivl";
	public const string _idCodAutr = "CodAutr"; 
	public const string _idTabla   = "Tabla"; 
	public const string _idEditable= "Editable"; 
	public const string _IdParametro= "Parametro";
	public const string _IdNoData   = "NoData";
	public const string _IdClave    = "Clave";
	public const string _IdHabilitado= "Habilitado";
	public const string _IdSSFld    = "SSFld";
	public const string _IdTipoData = "TipoData";
	/// <summary>
	/// _IdFDataF and _IdFData further down both hold "FData".
	/// </summary>
	public const string _IdFDataF   ="FData";
	/// <summary>
	/// IData, FData (through _IdFDataF) and SData form a set named by first letter. The F suffix on
	/// the constants does not appear in the values.
	/// </summary>
	public const string _IdIDataF   ="IData";
	public const string _IdCodOpMn  ="CodOpMn";
	public const string _IdNombre   ="Nombre";
	public const string _IdAccion   ="Accion";
	public const string _IdOpActiva ="OpActiva";
	public const string _IdUPrinter ="UPrinter";
	public const string _IdOpIData  ="OpIData";
	public const string _IdOpSData  ="OpSData";
	public const string _IdAutoriza ="Autoriza";
	public const string _IdImpresora="Impresora";
	public const string _IdUsrDta   ="UsrDta";
	/// <summary>
	/// UsrDta and UsrDta1 to UsrDta5 make six columns.
	/// </summary>
	public const string _IdUsrDta1   ="UsrDta1";
	public const string _IdUsrDta2   ="UsrDta2";
	public const string _IdUsrDta3   ="UsrDta3";
	public const string _IdUsrDta4   ="UsrDta4";
	public const string _IdUsrDta5   ="UsrDta5";
    public const string _IdUsaURL   = "UsaURL";

    public const string _IdTipPerif   = "TipPerif";
    public const string _IdCodPerif   = "CodPerif";

	public const string _IdSoloDir    = "SoloDir";
	public const string _IdDirPuerto  = "DirPuerto";
	public const string _IdDPort      = "DPort";
	public const string _IdDelayV     = "DelayV"; 
	public const string _IdBaud     = "Baud";
	public const string _IdParity   = "Parity";
	public const string _IdStop     = "Stop";
	public const string _IdBits     = "Bits"; 
	public const string _IdBitsLimpiar="BitsLimpiar";
	public const string _IdBitsScroll= "BitsScroll";
	public const string _IdAutoScroll= "AutoScroll";
	public const string _IdMessageW  = "MessageW";
	/// <summary>
	/// VDelay, DelayV and DelayW are three columns with the same stem.
	/// </summary>
	public const string _IdVDelay    = "VDelay";
	public const string _IdDelayW    = "DelayW";
	public const string _IdBitsInfo1 = "BitsInfo1";
	public const string _IdLenM      = "LenM";
    public const string _IdDecM      = "DecM";

    // documentos electronicos factura virtual
	public const string _IdFolderId   = "FolderId";
	public const string _IdFolderName = "FolderName";
	public const string _IdItemName   = "ItemName";
	public const string _IdParentId   = "ParentId";
	public const string _IdItemId     = "ItemId";
	public const string _IdItemSize   = "ItemSize";
	public const string _IdItemType   = "ItemType";
	public const string _IdModified   = "Modified";
	public const string _IdDeleted    = "Deleted";
	public const string _IdTemplate   = "Template";
    public const string _IdFmtNro     = "FmtNro";
    public const string _IdFmtTit     = "FmtTit";
    public const string _IdFmtNme     = "FmtNme";

    /// <summary>
    /// MaxNTCtas, TotNOpe and NTRpt are counts used as limits. Structures sized by them assume
    /// these values.
    /// </summary>
    public const int    MaxNTCtas= 5;
    /// <summary>
    /// TotNOpe is 10, twice MaxNTCtas and NTRpt. A loop from 0 while i &lt; TotNOpe runs ten times.
    /// </summary>
    public const int    TotNOpe  = 10;
    public const int    NTRpt    = 5;


	// encabezado de control de LOGF del programa
	public const string _IdUnico  = "Unico";
	public const string _NOpe     = "NOpe";
	public const string _CtaAux   = "CtaAux";
	public const string _IdCodCta = "CodCta";
	public const string _IdECG    = "ECG";
	public const string _EsCuenta = "EsCuenta";
	public const string _EsTransf = "EsTransf";
	/// <summary>
	/// CodMone is separate from Moneda in _IdMoneda.
	/// </summary>
	public const string _idCodMone= "CodMone";
	public const string _idFecha  = "Fecha";
	public const string _idFecCon = "FecCon";
	/// <summary>
	/// _idTDC and _TDC both hold "TDC".
	/// </summary>
	public const string _idTDC    = "TDC";
	public const string _idTipoOpe= "TipoOpe";
	public const string _IdCodBanc= "CodBanc";
	public const string _IdDescripcion= "Descripcion";
	public const string _IdEndosable= "Endosable";
	public const string _idComent1= "Coment1";
	public const string _idComent2= "Coment2";
	public const string _idComent3= "Coment3";
	public const string _idOrigen = "Origen";
	/// <summary>
	/// UFecha, UBanco, UBenef, UComent1, UComent2 and UMonto share a U prefix. UComent3 does not
	/// exist, although Coment1 to Coment3 do.
	/// </summary>
	public const string _idUFecha = "UFecha";
	public const string _IdUBanco = "UBanco";
	public const string _IdUBenef = "UBenef";
	public const string _IdUComent1= "UComent1";
	public const string _IdUComent2= "UComent2";
	public const string _IdUMonto  = "UMonto";
	public const string _IdCtaMov  = "CtaMov";
    public const string _idNoCuenta= "NoCuenta";
    public const string _idSucursal= "Sucursal";
    public const string _TDC       = "TDC";
    /// <summary>
    /// Telefonos is separate from Telef in _IdTelef.
    /// </summary>
    public const string _IdTelefonos = "Telefonos"; 
    /// <summary>
    /// The constant ends in COMP in capitals, but the value is NComp. It is separate from NroComp
    /// in _IdNroComp.
    /// </summary>
    public const string _idNCOMP = "NComp";
	public const string _idNroCxB= "NroCxB";
	public const string _idOkIDBMF="OkIDBMF";
	public const string _idUsaIDB = "UsaIDB";
	public const string _idEncOpe = "EncOpe";
	public const string _idNLinea = "NLinea";
	public const string _idNroDcts= "NroDcts";
	public const string _IdNroOPago= "NroOPago";
	public const string _IdRecobrable= "Recobrable";
	public const string _IdMtoRec  = "MtoRec";
	public const string _IdSaldoA  = "SaldoA";
	public const string _IdReqBan  = "ReqBan";
	public const string _IdReqCts  = "ReqCts";
	public const string _IdReqOpe  = "ReqOpe";
	public const string _IdStCDCD  = "StCDCD";
	public const string _IdFechaP1 = "FechaP1";
	public const string _IdFechaP2 = "FechaP2";
	/// <summary>
	/// SMtoDb, SMtoCr and SMonto add S to MtoDb, MtoCr and Monto, which makes them different
	/// columns.
	/// </summary>
	public const string _IdSMtoDb = "SMtoDb";
	public const string _IdSMtoCr = "SMtoCr";
	public const string _IdSMonto = "SMonto";
	public const string _idTitGrp = "TitGrp";
	public const string _IdFData  = "FData";
	public const string _IdSisSnt = "SisSnt";
	public const string _IdCodMenu = "CodMenu";
	/// <summary>
	/// NroRpt is a column name and is unrelated to the count NTRpt defined above.
	/// </summary>
	public const string _IdNroRpt  = "NroRpt";
  }
}
