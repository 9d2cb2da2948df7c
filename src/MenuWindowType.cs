using UnityEngine;

/// <summary>
/// Тип Окна
/// </summary>
public enum MenuWindowType
{
	/// <summary>
	/// Обычное окно - сам выстраивайте логику вывода в залежности от глубины
	/// </summary>
	NormalWindow,
	/// <summary>
	/// Всегда выводится поверх только, активных Обычных окон
	/// </summary>
	PopupWindow
}
