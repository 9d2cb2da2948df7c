/*
 * Generic one- and two-argument callbacks; they are delegate types distinct from PMAction even
 * though their shapes match.
 */
using UnityEngine;

public delegate void PMNAction<T>(T t);
public delegate void PMNAction<T,K>(T t, K k);
