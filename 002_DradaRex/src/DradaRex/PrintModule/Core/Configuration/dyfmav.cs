using DradaRex.PrintModule.Core.Configuration;

/// <summary>Обработчик изменения настроек приложения (двойня — ApplicationSettingsChangedHandler).</summary>
internal delegate void dyfmav(ApplicationSettings settings, string propertyName);
