namespace GarbeVik {
}
