# Builds UtileriaUUID, runs its tests and starts it (see README.md).
#   make test    builds everything and runs the tests (under xvfb-run: the forms need a display)
#   make start   starts the program with SDK=folder as the SDK folder of the registry
EXE := src/UtileriaUUID/bin/Release/net48/UtileriaUUID.exe
FORM := src/FuncionesSDK/frmPrincipal.cs
SDK ?= $(CURDIR)
export MONO_REGISTRY_PATH := $(CURDIR)/.registro

.PHONY: build test start

build:
	dotnet build src/UtileriaUUID -c Release

test:
	xvfb-run -a dotnet test tests/UtileriaUUID.Tests -c Release

# Writes the SDK folder into the registry value that frmPrincipal reads, under the key that
# frmPrincipal.cs names.
start: build
	@LLAVE='$(shell sed -n 's/.*szRegKeySistema = @"\(.*\)" + sNombrePAQ;.*/\1/p' $(FORM))$(shell sed -n 's/^[[:space:]]*sNombrePAQ = "\(.*\)";.*/\1/p' $(FORM))' \
	RUTA='$(SDK)' csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Environment.GetEnvironmentVariable("LLAVE")).SetValue("DirectorioBase", Environment.GetEnvironmentVariable("RUTA"));'
	mono $(EXE)
