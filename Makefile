# Builds UtileriaUUID and the stand-in SDK of stubs/, runs the tests and starts the program
# (see README.md).
#   make test    builds everything and runs the tests (under xvfb-run: the forms need a display)
#   make start   starts the program on the sample installation of stubs/muestra
EXE := src/UtileriaUUID/bin/Release/net48/UtileriaUUID.exe
FORM := src/FuncionesSDK/frmPrincipal.cs
SDK ?= $(CURDIR)/stubs/muestra
STUBS := stubs/bin/libMGWServicios.so stubs/bin/MGWServicios.DLL stubs/bin/libKERNEL32.so
export LD_LIBRARY_PATH := $(CURDIR)/stubs/bin
export MONO_REGISTRY_PATH := $(CURDIR)/.registro

.PHONY: build test start

stubs/bin/lib%.so: stubs/%.c
	mkdir -p stubs/bin
	gcc -shared -fPIC -O2 -Wall -o $@ $<

# Mono finds the imports spelled MGWServicios.DLL under that very name.
stubs/bin/MGWServicios.DLL: stubs/bin/libMGWServicios.so
	ln -sf libMGWServicios.so $@

build: $(STUBS)
	dotnet build src/UtileriaUUID -c Release

test: $(STUBS)
	xvfb-run -a dotnet test tests/UtileriaUUID.Tests -c Release

stubs/muestra/Empresas/Demo/Secudoc.db: stubs/Secudoc.sql
	rm -f $@ && sqlite3 $@ < $<

# Writes the SDK folder into the registry value that frmPrincipal reads, under the key that
# frmPrincipal.cs names.
start: build stubs/muestra/Empresas/Demo/Secudoc.db
	@LLAVE='$(shell sed -n 's/.*szRegKeySistema = @"\(.*\)" + sNombrePAQ;.*/\1/p' $(FORM))$(shell sed -n 's/^[[:space:]]*sNombrePAQ = "\(.*\)";.*/\1/p' $(FORM))' \
	RUTA='$(SDK)' csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Environment.GetEnvironmentVariable("LLAVE")).SetValue("DirectorioBase", Environment.GetEnvironmentVariable("RUTA"));'
	mono $(EXE)
