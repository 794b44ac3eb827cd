// 001 называет перечисление версий протокола ОФД OfdProtocolVersionEnum; в общей библиотеке это OfdProtocolVersion.
global using OfdProtocolVersionEnum = DradaRex.Constants.Enums.OfdProtocolVersion;
