/*
 * Resolves the settings of one module parameter for a user from the SSUSRS, SSPARM and SSPARD
 * tables through one DataContext. GetParams first confirms the user and takes a short level code
 * from the user row. It then looks the parameter up under a user key, which is replaced by a
 * station or general key for two module ranges, and after that under the level's group key. The
 * first key that returns a SSPARM row supplies the activity and password flags, and that key's
 * SSPARD rows become the typed value list. When neither key has a row, DefaultParamDta fills
 * built-in defaults chosen by module range and parameter number.
 */
using System;
using System.Collections.Generic;
using Pelnovex.Web.Storage;

namespace Pelnovex.Web.Roles
{
	/// <summary>
	/// Each instance owns one DataContext, created in the constructor and released by Dispose, and
	/// keeps the two lookup keys between the steps of GetParams.
	/// </summary>
	public sealed class Rol
	{
		/// <summary>
		/// Group key prefix joined with the user's level, e.g. level "03" gives "_N_03".
		/// </summary>
		private const string GrpPrefix = "_N_";
		/// <summary>
		/// User key prefix joined with the user code, e.g. "_U_001".
		/// </summary>
		private const string UsrPrefix = "_U_";
		/// <summary>
		/// Key used instead of the user key for modules 5001 to 5099.
		/// </summary>
		private const string GenPrefix = "_GENERAL";
		/// <summary>
		/// Key used instead of the user key for modules 1001 to 1099.
		/// </summary>
		private const string EstPrefix = "_ESTACION";
		/// <summary>
		/// User code substituted when GetParams receives a null or empty code.
		/// </summary>
		private const string _SSUserCode = "001";
		/// <summary>
		/// Parameter header row; GetParams reads only the first row returned.
		/// </summary>
		private const string SqlParamUserOrLevel = "SELECT * FROM SSPARM WHERE CodParm = @Ukey AND Modulo = @Modulo AND Parametro = @NoParam";
		/// <summary>
		/// Value rows, ordered by NoData so list positions follow the stored order.
		/// </summary>
		private const string SqlInfoAdditional = "SELECT * FROM SSPARD WHERE CodParm = @Ukey AND Modulo = @Modulo AND Parametro = @NoParam ORDER BY NoData";
		private const string SqlUserExist = "SELECT * FROM SSUSRS WHERE CodUsua = @UserCode";

		DataContext m_Context;
		/// <summary>
		/// Rewritten by every GetParams call and kept on the instance, so two calls running at once
		/// on one Rol share them.
		/// </summary>
		string GKey;
		string UKey;

		/// <summary>
		/// Creates the DataContext used by every query of this instance from the given connection
		/// string.
		/// </summary>
		public Rol(string conectionString)
		{
			m_Context = new DataContext(conectionString);
		}

		/// <summary>
		/// Releases the DataContext created by the constructor.
		/// </summary>
		public void Dispose()
		{
			if (m_Context != null)
			{
				m_Context.Dispose();
			}
		}

		/// <summary>
		/// Only the starting capacity of each value list; a list still grows past it when more rows
		/// arrive.
		/// </summary>
		static int MaxNoOfDtaP = 100;
		/// <summary>
		/// Flags false in the result means the user code was not found, and nothing else is filled.
		/// A stored row leaves Editable at 0, while the default path sets it to 1.
		/// </summary>
		public Reg2PData GetParams(string usercode, int modulo, int noParam)
		{
			User usr = new User { UserCode = usercode };
			Reg2PData paramData = new Reg2PData { Modulo = modulo, NoParam = noParam };
			bool wasFound = false;
			List<DataRow> RegUserOrLevel;
			List<DataRow> RegInfoAdditional;

			// UserExist fills usr in place: Flags, the Level read from the user row, and the code
			// "001" when none was given.
			if (!UserExist(usr).Flags)
			{
				paramData.Flags = false;
				return paramData;
			}

			// Establece último valor en Reg2PData.Flags
			paramData.Flags = usr.Flags;

			// Asigna valores para el Módulo y Número de Parámetro
			UKey = UsrPrefix + usr.UserCode;
			// Level is the string built in UserExist, so it is inserted unchanged: level "03"
			// gives GKey "_N_03", and a level trimmed to "3" gives "_N_3".
			GKey = GrpPrefix + string.Format("{0:00}", usr.Level);

			// Usa la clave de estación para los módulos 1001 al 1099
			if (paramData.Modulo >= 1001 && paramData.Modulo <= 1099)
			{
				// Station modules ignore the user code: every user of modules 1001 to 1099 first
				// looks under "_ESTACION".
				UKey = EstPrefix;
			}

			// Verifica si se encuentra en los parametros 5001 al 5099
			if (paramData.Modulo >= 5001 && paramData.Modulo <= 5099)
			{
				// General modules 5001 to 5099 first look under "_GENERAL", shared by all users;
				// the two ranges are disjoint, so at most one override applies.
				UKey = GenPrefix;
			}

			// Busca la información para el UsuarioKey correspondiente
			RegUserOrLevel = GetInfoUserOrLevel(UKey, paramData.Modulo, paramData.NoParam);
			// The user, station or general row wins over the group row; the group key is tried
			// only when this query returns no rows.
			if (RegUserOrLevel.Count != 0)
			{
				wasFound = true;
			}
			else
			{
				// Busca la información para el GrupoKey correspondiente
				RegUserOrLevel = GetInfoUserOrLevel(GKey, paramData.Modulo, paramData.NoParam);
				// When the group key also has no row, defaults are written into the same object,
				// which keeps Modulo, NoParam and Flags; wasFound stays false, so the copy step
				// below is skipped.
				if (RegUserOrLevel.Count != 0)
				{
					wasFound = true;
				}
				else
				{
					// Busca la información de forma default
					paramData = DefaultParamDta(paramData);
				}
			}

			//Si se encuentra la información la asigna
			if (wasFound)
			{
				// Encontro el parametro general y permisos
				paramData.Active = (int)RegUserOrLevel[0]["Activo"];
				// Activo and Clave are unboxed straight to int, so those columns must hold
				// non-null integers.
				paramData.PwdRequired = (int)RegUserOrLevel[0]["Clave"];

				// busca la información adicional bajo la clave en que se encontró el parámetro
				RegInfoAdditional = GetInfoAdditional((string)RegUserOrLevel[0]["CodParm"], paramData.Modulo, paramData.NoParam);
				// Values are read under the CodParm stored on the header row, so a header found
				// under the group key pulls the group's values, never the user's.
				if (RegInfoAdditional.Count != 0)
				{
					paramData.RegParamDta = new List<Reg1PData>(MaxNoOfDtaP);
					for (int i = 0; i < RegInfoAdditional.Count; i++)
					{
						// DtaType sale de la columna que trae el dato: SData texto, FData decimal, si no IData entero.
						DataRow dato = RegInfoAdditional[i];
						// Every field is preset, so the fields a type does not use read 0 or "".
						// E.g. SData null and FData 2.5 gives type 3 with ExtData 2.5, while SData
						// null and FData 0 gives type 1 and takes IData, so a zero decimal value
						// comes back as an integer entry.
						paramData.RegParamDta.Add(new Reg1PData { DtaType = dato["SData"] != DBNull.Value ? 2 : ((decimal)dato["FData"] != decimal.Zero ? 3 : 1), IntData = 0, StrData = "", ExtData = decimal.Zero });

						// Index i matches the entry just added because the list starts empty and
						// each pass adds exactly one.
						switch (paramData.RegParamDta[i].DtaType)
						{
							case 1: //Integer
								paramData.RegParamDta[i].IntData = (int)dato["IData"];
								break;

							case 2: //String
								paramData.RegParamDta[i].StrData = dato["SData"].ToString();
								break;

							case 3: //Flotante
								paramData.RegParamDta[i].ExtData = (decimal)dato["FData"];
								break;
						}
					}
				}
			}
			// Every path returns the object built at the start, including the default path, which
			// edits it in place.
			return paramData;

		}

		/// <summary>
		/// Reads the SSPARM header rows for one key, module and parameter; the caller treats an
		/// empty list as "not stored under this key".
		/// </summary>
		private List<DataRow> GetInfoUserOrLevel(string codeParm, int modulo, int noParam)
		{
			return m_Context.Select(SqlParamUserOrLevel,
				new DataParam("Ukey", codeParm),
				new DataParam("Modulo", modulo),
				new DataParam("NoParam", noParam));

		}


		/// <summary>
		/// Reads the SSPARD value rows for the key the header was found under, in NoData order.
		/// </summary>
		private List<DataRow> GetInfoAdditional(string codeParm, int modulo, int noParam)
		{
			return m_Context.Select(SqlInfoAdditional,
				new DataParam("Ukey", codeParm),
				new DataParam("Modulo", modulo),
				new DataParam("NoParam", noParam));
		}

		/// <summary>
		/// Fills the given User in place and returns it; GetParams reads both its Flags and its
		/// Level.
		/// </summary>
		private User UserExist(User user)
		{
			// The code is replaced on the object itself, so the user key built later is "_U_001".
			if (string.IsNullOrEmpty(user.UserCode))
			{
				user.UserCode = _SSUserCode;
			}

			// Buscar Información del usuario
			DataRow rowData = m_Context.Find(SqlUserExist,
				new DataParam("UserCode", user.UserCode));

			// A returned row with no columns counts as no matching user.
			if (rowData.Count != 0)
			{
				// Trae la data del SSUSRS y calcula el Nivel del Usuario
				user.Flags = true;

				var sData = new string[3] {
					rowData["SData1"].ToString(),
					rowData["SData2"].ToString(),
					rowData["SData3"].ToString()};

				// The level is two characters at fixed positions, index 192 of SData1 and index 76
				// of SData2, so SData1 needs at least 193 characters and SData2 at least 77, or
				// the indexing throws.
				int[] iCol = new int[2] { 0, 1 }, iPos = new int[2] { 192, 76 };
				string valueOfLevel = string.Empty;
				for (int c = 0; c < 2; c++)
				{
					int col = iCol[c], pos = iPos[c];
					// Characters are joined in order, e.g. '0' then '3' gives "03"; a space in
					// either position is removed by the Trim below, leaving one character.
					valueOfLevel += sData[col][pos];
				}

				user.Level = valueOfLevel.Trim();

			}
			else
			{
				// no encontró el usuario en la tabla SSUSRS
				user.Flags = false;
			}
			return user;
		}

		/// <summary>
		/// Writes the base defaults into the given object: active, editable, no password and an
		/// empty value list. Parameter 0 returns with just these. Otherwise the module range picks
		/// one Mod method; modules outside every range, such as 400 to 699 or 5002 to 5099, keep
		/// only the base values.
		/// </summary>
		private Reg2PData DefaultParamDta(Reg2PData paramData)
		{
			paramData.Active = 1;
			paramData.Editable = 1;
			paramData.PwdRequired = 0;
			paramData.RegParamDta = new List<Reg1PData>(MaxNoOfDtaP);

			if (paramData.NoParam == 0)
			{
				return paramData;
			}

			if (paramData.Modulo == 5001) { return Mod5001(paramData); }
			if (paramData.Modulo >= 101 && paramData.Modulo <= 199 ) { return Mod100(paramData); }
			if (paramData.Modulo >= 201 && paramData.Modulo <= 299) { return Mod200(paramData); }
			if (paramData.Modulo >= 301 && paramData.Modulo <= 399) { return Mod300(paramData); }
			if (paramData.Modulo >= 701 && paramData.Modulo <= 799) { return Mod700(paramData); }
			if (paramData.Modulo >= 801 && paramData.Modulo <= 899) { return Mod800(paramData); }
			if (paramData.Modulo >= 901 && paramData.Modulo <= 999) { return Mod900(paramData); }
			if (paramData.Modulo >= 1001 && paramData.Modulo <= 1099) { return Mod1000(paramData); }


			return paramData;
		}


		/// <summary>
		/// Defaults for the general module 5001. Listed parameters are switched off, some with
		/// starting values, while 5 to 8, 38 to 49 and any unlisted number stay active with an
		/// empty list.
		/// </summary>
		private Reg2PData Mod5001(Reg2PData paramData)
		{
			switch (paramData.NoParam)
			{
				case 1:
				case 4:
				case 9:
				case 10:
				case 11:
				case 12:
				case 14:
				case 37:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 56:
				case 57:
				case 58:
				case 59:
				case 60:
				case 61:
					paramData.Active = 0;
					break;

				case 13:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				case 23:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					break;

				case 55:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 5 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 5 });
					break;

				// Parameter 2 gets six values in this fixed order: integers 2, 6, 5 and 3, the
				// text "C", then integer 0.
				case 2:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 2 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 6 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 5 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 3 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "C" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 }); //Valor por defecto de la forma "0" cajeros
					break;

				case 3:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 6 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 2 });
					break;


				// No-op cases: these parameters keep the active defaults, the same as an unlisted
				// number.
				case 5:
				case 6:
				case 7:
				case 8:
				case 38:
				case 39:
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 49:

					break;
			}

			return paramData;
		}

		/// <summary>
		/// Defaults for modules 101 to 199. A case may switch a parameter off, add typed values, or
		/// both, and unlisted numbers stay active with no values.
		/// </summary>
		private Reg2PData Mod100(Reg2PData paramData)
		{

			switch (paramData.NoParam)
			{
				//105 - 109; 111-113
				case 105:
				case 106:
				case 107:
				case 108:
				case 109:
				case 111:
				case 112:
				case 113:
					paramData.Active = 0;
					break;

				case 7:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 90 });
					break;

				//INS
				case 11:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//Diferencia Cambiaria
				case 15:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 3 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				case 27:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 3, ExtData = decimal.One });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//Equipo
				case 28:
					// The entry is typed 1, so a reader going by DtaType sees IntData, which stays
					// 0; the ExtData set here is 0 as well.
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, ExtData = decimal.Zero });
					break;

				//Montos completos
				case 29:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;

				//VAR
				case 32:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });

					break;

				//P013
				case 86:                                                       //Cero desactiva el parámetro
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//Manual
				case 24:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 }); //Valor por defecto de la forma "0" cajeros
					break;

				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
					// Within this group only 46 and 47 are switched off; 41 to 47 all get one
					// empty text value.
					if (paramData.NoParam >= 46 && paramData.NoParam <= 47)
					{
						paramData.Active = 0;
					}
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					break;

				//Parametros deshabilitados
				case 21:
				case 36:
				case 59:
				case 60:
				case 61:
				case 62:
				case 63:
				case 90:
					paramData.Active = 0;
					// 90 is the only parameter of this group that also gets a value, integer 1.
					if (paramData.NoParam == 90)
					{
						paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					}

					break;

				//Limite de linea en inventario
				case 92:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 9999 });
					break;

				//Nombre del vuelto
				case 57:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "Vuelto" });
					break;

				//Desactivados
				case 93:
				case 94:
				case 95:
				case 96:
				case 97:
				case 98:
				case 100:
				case 101:
				case 102:
				case 103:
				case 104:
					paramData.Active = 0;

					// Within this switched-off group, 95 gets the text "No ordenar" and 102 gets
					// integer 0; the rest get no values.
					if (paramData.NoParam == 95)
					{
						paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "No ordenar" });
					}

					if(paramData.NoParam == 102)
					{
						paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					}

					break;

				//Fastcheckin
				case 87:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;
				//SalesMate
				case 72:
				case 73:
				case 74:
				case 75:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 81:
					// Each of the ten lines gets a label, integer 60, empty text and integer 0;
					// the label counts from 1, so parameter 72 gives "Linea 1" and 81 gives "Linea
					// 10".
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "Linea " + (paramData.NoParam-71) });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 60 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//1 en lugar de cero
				case 54:
				case 64:
				case 84:
					// Only 64 in this group is switched off; all three parameters get integer 1.
					if (paramData.NoParam == 64)
					{ 
						paramData.Active = 0;
					}

					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;

				//1 en lugar de cero 
				case 55:
				case 65:
				case 82:
				case 85:
				case 88:
				case 91:
					// Only 65 in this group is switched off; all six parameters get integer 1.
					if (paramData.NoParam == 65)
					{
						paramData.Active = 0;
					}

					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;


			}

			return paramData;
		}

		private Reg2PData Mod105(Reg2PData paramData)
		{


			switch (paramData.NoParam)
			{

				//Pantalla digital #3
				case 8:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;

				//INS
				case 11:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//Diferencia Cambiaria
				case 15:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 3 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

			}

			return paramData;
		}

		/// <summary>
		/// Defaults for modules 201 to 299, following the same scheme as Mod100 with its own
		/// parameter numbers.
		/// </summary>
		private Reg2PData Mod200(Reg2PData paramData)
		{
			switch (paramData.NoParam)
			{

				case 84:
				case 85:
				case 86:
				case 89:
				case 93:
					paramData.Active = 0;
					break;
				
				//COMISIONES
				case 24: 
					// Typed integer, so the value seen is IntData's 0; ExtData is 0 too.
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, ExtData = decimal.Zero });
					break;

				//deshabilitados
				case 33:
				case 42:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
				case 75:
				case 81:
				case 82:
				case 83:
					paramData.Active = 0;

					// Only 82 in this switched-off group also gets the text "No ordenar".
					if (paramData.NoParam == 82)
					{
						paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "No ordenar" });
					}
					break;


				case 37:
				case 38:
				case 39:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					break;

				//Sales Mate Configuración de impresión
				case 44:
				case 45:
				case 46:
				case 43:

					// Only 45 and 46 are switched off; 43 to 46 all get one empty text value.
					if (paramData.NoParam >= 45 && paramData.NoParam <= 46)
					{
						paramData.Active = 0;
					}
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					break;

				//SHOP
				case 64:
				case 65:
				case 66:
				case 67:
				case 68:
				case 69:
				case 70:
				case 71:
				case 72:
				case 73:
					// Ten lines with integer 50 as the second value; the label counts from 1, so
					// 64 gives "Linea 1" and 73 gives "Linea 10".
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "Linea " + (paramData.NoParam-63) });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 50 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//1 en lugar de 0 P008
				case 74:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 91:
				case 92:
					// These parameters start with integer 1 instead of 0.
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;



			}

			return paramData;
		}

		/// <summary>
		/// Defaults for modules 301 to 399; unlisted numbers stay active with no values.
		/// </summary>
		private Reg2PData Mod300(Reg2PData paramData)
		{
			switch (paramData.NoParam)
			{

				//Desactivados
				case 12:
				case 34:
				case 60:
				case 62:
				case 63:
				case 64:
				case 65:
					paramData.Active = 0;
					break;

				case 24:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				case 27:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 3, ExtData = decimal.One });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;
				case 59:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 9999 });
					break;

				case 48:
				case 49:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
					// 48 gives "Linea 1" up to 57 giving "Linea 10", each followed by integer 60,
					// empty text and integer 0.
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "Linea " + (paramData.NoParam - 47)  });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 60 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "" });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				case 58:
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;

				case 61:
					paramData.Active = 0;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 2, StrData = "No ordenar" });
					break;

				// No-op cases: 28 to 47 except 34 keep the active defaults; 34 is switched off
				// above.
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
					break;
			}
			return paramData;
		}

		/// <summary>
		/// Defaults for modules 901 to 999: 1, 6 to 8 and 19 to 28 are switched off, none get
		/// values, and 9 to 18 and any other number stay active.
		/// </summary>
		private Reg2PData Mod900(Reg2PData paramData)
		{

			switch (paramData.NoParam)
			{

				case 1:
				case 6:
				case 7:
				case 8:
				case 19:
					paramData.Active = 0;
					break;

				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
					paramData.Active = 0;
					break;

				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
					break;

			}
			return paramData;

		}

		/// <summary>
		/// Reached for modules 1001 to 1099 only after neither "_ESTACION" nor the group key had a
		/// row. Parameters 1 to 999 default to off, and numbers above 999 or below 0 stay on.
		/// </summary>
		private Reg2PData Mod1000(Reg2PData paramData)
		{
			if (paramData.NoParam >= 1 && paramData.NoParam <= 999)
			{
				paramData.Active = 0;
			}

			return paramData;
		}

		/// <summary>
		/// Modules 701 to 799 default every parameter from 1 to 999 to off, with no values.
		/// </summary>
		private Reg2PData Mod700(Reg2PData paramData)
		{
			if (paramData.NoParam >= 1 && paramData.NoParam <= 999)
			{
				paramData.Active = 0;
			}

			return paramData;
		}

		/// <summary>
		/// Defaults for modules 801 to 899; unlisted numbers stay active with no values.
		/// </summary>
		private Reg2PData Mod800(Reg2PData paramData)
		{
			switch (paramData.NoParam)
			{
				//Power Vending
				case 24:
				case 25:
				case 26:
				case 28:
					paramData.Active = 0;
					break;

				//Power Vending Windows
				case 29:
				case 30:
					// 29 and 30 stay active with two integer 0 values.
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 0 });
					break;

				//Chip Power Vending
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
					paramData.Active = 0;
					break;

				//Activamos el Chip RAC y optimizamos ventana de reposición
				case 40:
					// Active is already 1 from DefaultParamDta; parameter 40 stays on and gets
					// four integer 1 values.
					paramData.Active = 1;
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					paramData.RegParamDta.Add(new Reg1PData { DtaType = 1, IntData = 1 });
					break;
			}
			return paramData;
		}
	}
}
