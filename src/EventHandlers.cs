/*
 * Declares delegate types for events, each taking a sender or source object and an EventArgs value
 * or a type derived from it.
 */
using System;

public delegate void AdCompletionEventHandler(object sender, EventArgs e);

public delegate void DuckAlertEventHandler(object sender, DuckAlertEventArgs e);

/// <summary>
/// This delegate and PostSucceededEventHandler have the same signature but are separate types, so
/// one cannot be assigned to the other.
/// </summary>
public delegate void OnPostSucceededEventHandler(object source, EventArgs args);

public delegate void PlayerPositionChangedEventHandler(object sender, PlayerPositionChangedEventArgs e);

public delegate void PostSucceededEventHandler(object source, EventArgs args);

public delegate void SubmitSucceededEventHandler(object sender, SubmitSucceededEventArgs e);
